/*
 * Implements ICommand for WPF by forwarding CanExecuteChanged subscriptions to
 * CommandManager.RequerySuggested, so WPF re-queries CanExecute itself; subclasses supply Execute
 * and may narrow CanExecute.
 */
using System;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.Commands
{
    public abstract class BaseCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public virtual bool CanExecute(object parameter) => true;

        public abstract void Execute(object parameter);
    }
}
