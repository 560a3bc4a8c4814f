/*
 * Wraps one log entry for a list row, with a single-line message and commands to show details or
 * copy them. Each command property builds a new command bound to the entry on every read.
 */
using System.Windows.Input;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Presentation.Common.Commands.Logging;

namespace SportsDataInterface.Presentation.Common.ViewModels.Logging
{
    public class LogEntryViewModel : BaseViewModel
    {
        public LogEntryViewModel(LogEntry entry)
        {
            Entry = entry;
        }

        public LogEntry Entry { get; }

        /// <summary>
        /// Replaces each "\n" with four spaces so the message fits one row; e.g. "a\nb" becomes "a
        /// b". A "\r" in the message is left as it is.
        /// </summary>
        public string EntryMessageNoLineBreak => Entry.Message.Replace("\n", "    ");

        public ICommand ShowDetailsCommand => new ShowLogEntryDetailsCommand(Entry);

        public ICommand CopyDetailsCommand => new CopyLogEntryDetailsCommand(Entry);

        public ICommand CopyMessageCommand => new CopyLogEntryMessageCommand(Entry);
    }
}
