/*
 * Exposes one log entry for a details view; each read of a command property builds a new copy
 * command bound to that entry.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Presentation.Common.Commands.Logging;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.Logging
{
    class LogEntryDetailsViewModel
    {
        public LogEntryDetailsViewModel(LogEntry entry)
        {
            Entry = entry;
        }

        public LogEntry Entry { get; }

        public ICommand CopyDetailsCommand => new CopyLogEntryDetailsCommand(Entry);

        public ICommand CopyMessageCommand => new CopyLogEntryMessageCommand(Entry);
    }
}
