/*
 * Base view model for a live-insert page tied to one kind of graphics service. It holds the
 * current page and takes the service from whatever the global manager has selected. Derived
 * classes register hotkey commands in their constructors, and a key press is routed through
 * HandleHotkey to them.
 */
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    public class CgServiceViewModel<T> : BaseViewModel, ICgServiceViewModel where T : class, ICgService
    {
        private Page _liveInsert = null;
        public Page LiveInsert
        {
            get => _liveInsert;
            set
            {
                if (_liveInsert != value)
                {
                    _liveInsert = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected service is not a T, so callers check it
        /// before use.
        /// </summary>
        public T Service => CgServiceManager.Instance.SelectedService as T;

        private List<LiveInsertHotkeyCommand> _hotkeyCommands = new List<LiveInsertHotkeyCommand>();

        protected virtual void AddHotkeyCommand(LiveInsertHotkeyCommand command) => _hotkeyCommands.Add(command);

        /// <summary>
        /// Commands sharing a key are tried in the order they were registered, and a disabled one
        /// is skipped so another command on that key can run instead.
        /// </summary>
        public virtual bool HandleHotkey(Key key)
        {
            // Find all commands responding to our specific hotkey
            var commands = _hotkeyCommands.Where(x => x.Hotkey == key);

            // We run the first handler that we get
            foreach (var command in commands)
            {
                if (command.CanExecute(null))
                {
                    command.Execute(null);
                    return true;
                }
            }

            return false;
        }

    }
}
