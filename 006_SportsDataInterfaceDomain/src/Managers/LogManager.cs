using System;

namespace SportsDataInterface.Domain.Managers
{
    /// <summary>
    /// Represents a log entry for the application.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Values are stored as given and never change. FormattedTimestamp truncates to hundredths,
        /// so 12:00:01.239 shows as 12:00:01.23, and its colons follow the current culture's time
        /// separator.
        /// </summary>
        public LogEntry(DateTime timestamp, bool isError, string target, string source, LogMessageFormat format, string message)
        {
            Timestamp = timestamp;
            IsError = isError;
            Target = target;
            Source = source;
            Format = format;
            Message = message;
        }

        /// <summary>
        /// The timestamp.
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// The formatted timestamp.
        /// </summary>
        public string FormattedTimestamp => Timestamp.ToString("yyyy-MM-dd HH:mm:ss.ff");

        /// <summary>
        /// True if the message was an error.
        /// </summary>
        public bool IsError { get; }

        /// <summary>
        /// The target name that error is for.
        /// </summary>
        public string Target { get; }
        
        /// <summary>
        /// Target feed name if the error applies to a feed that was being logged.
        /// </summary>
        public string Source { get; }

        /// <summary>
        /// Formats the log message to the given format.
        /// </summary>
        public LogMessageFormat Format { get; }

        /// <summary>
        /// The message text.
        /// </summary>
        public string Message { get; }
    }

    /// <summary>
    /// Provides data for the LogMessage events.
    /// </summary>
    public class LogEntryEventArgs : EventArgs
    {
        /// <summary>
        /// Wraps one entry for event handlers; the entry is stored as given.
        /// </summary>
        public LogEntryEventArgs(LogEntry entry)
        {
            Entry = entry;
        }

        /// <summary>
        /// Log entry that was raised.
        /// </summary>
        public LogEntry Entry { get; }
    }
}
