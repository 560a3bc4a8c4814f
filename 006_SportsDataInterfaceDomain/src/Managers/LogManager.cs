/*
 * Every LogMessage and LogError overload goes through LogInternal, which stamps a LogEntry with
 * the current time and passes it to WriteLogEntry. WriteLogEntry adds the entry to an in-memory
 * list and appends one line to a daily file under a "logs" folder in the application base
 * directory, with a separate "_errors" file per target for errors. Only after that write does
 * LogEntryAdded fire. The list and the file appends share one lock, and GetLogEntries copies the
 * list under that lock. SaveEventLogCrashEntries is separate: it copies recent .NET Runtime errors
 * for the launcher from the Windows Application event log into a dated file and reports the count
 * in an alert dialog.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;

namespace SportsDataInterface.Domain.Managers
{
    /// <summary>
    /// Represents a log entry for the application.
    /// </summary>
    public class LogEntry
    {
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
        public LogEntryEventArgs(LogEntry entry)
        {
            Entry = entry;
        }

        /// <summary>
        /// Log entry that was raised.
        /// </summary>
        public LogEntry Entry { get; }
    }

    public class LogManager {
        private static LogManager _instance;
        /// <summary>
        /// Grows for the life of the process, since nothing removes entries; guarded by _lock
        /// together with the file writes.
        /// </summary>
        private List<LogEntry> _entries = new List<LogEntry>();
        private object _lock = new object();

        private LogManager() {
        }

        public static LogManager Instance {
            get => _instance ?? (_instance = new LogManager());
        }

        /// <summary>
        /// Raised on the logging caller's thread after the lock is released, so handlers may call
        /// GetLogEntries without blocking on it.
        /// </summary>
        public event EventHandler<LogEntryEventArgs> LogEntryAdded;

        public void LogMessage(string target, string source, string message) => LogInternal(false, target, source, LogMessageFormat.Text, message);

        public void LogMessage(string target, string source, LogMessageFormat format, string message) => LogInternal(false, target, source, format, message);

        public void LogError(string target, string source, string message) => LogInternal(true, target, source, LogMessageFormat.Text, message);

        public void LogError(string target, string source, LogMessageFormat format, string message) => LogInternal(true, target, source, format, message);

        public IEnumerable<LogEntry> GetLogEntries() {
            lock (_lock) {
                // Returns a copy so callers can enumerate while other threads keep adding entries.
                return _entries.ToList();
            }
        }

        /// <summary>
        /// numDays is measured back from now, so 2 keeps entries up to 48 hours old; if there is no
        /// Application log, no file is written and no alert is shown.
        /// </summary>
        public void SaveEventLogCrashEntries(int numDays) {
            List<EventLog> eventLogs = EventLog.GetEventLogs().ToList();
            EventLog applicationLog = eventLogs.FirstOrDefault(x => x.Log == "Application");
            if (applicationLog != null) {
                List<EventLogEntry> applicationLogEntries = applicationLog.Entries.Cast<EventLogEntry>().ToList();
                // Newest first, so the loop below can stop at the first entry older than numDays.
                IOrderedEnumerable<EventLogEntry> dotnetErrorLogEntries =
                    applicationLogEntries
                        .Where(x => x.EntryType == EventLogEntryType.Error && x.Source == ".NET Runtime")
                        .OrderByDescending(x => x.TimeGenerated);

                string logsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
                string dotnetErrorLogFilename = Path.Combine(logsDirectory, $"{DateTime.Today:yyyy-MM-dd}_dotnet_errors.log");

                if (!Directory.Exists(logsDirectory)) {
                    Directory.CreateDirectory(logsDirectory);
                }

                if (File.Exists(dotnetErrorLogFilename)) {
                    // Running this again on the same day replaces the file rather than adding
                    // duplicate entries to it.
                    File.Delete(dotnetErrorLogFilename);
                }

                int count = 0;
                foreach (EventLogEntry entry in dotnetErrorLogEntries) {
                    if (DateTime.Now.Subtract(entry.TimeGenerated).TotalDays > numDays) {
                        break;
                    }
                    // Skips events from other applications without stopping the scan; only the age
                    // test ends the loop.
                    if (!entry.Message.StartsWith("Application: SportsDataInterface.Presentation.Launcher.exe")) {
                        continue;
                    }
                    count++;

                    // Opened in append mode for each entry, so the file exists only if at least
                    // one entry matched.
                    using (StreamWriter logWriter = new StreamWriter(dotnetErrorLogFilename, true)) {
                        logWriter.WriteLine(entry.TimeGenerated);
                        logWriter.WriteLine(entry.Message);
                        logWriter.WriteLine();
                        logWriter.WriteLine();
                    }
                }

                // Cleanup.
                applicationLogEntries.ForEach(x => x.Dispose());

                // Notify
                IApplicationDialogService dialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
                // count decides which alert is shown: none matched versus a file path with the
                // number written.
                if (count == 0) {
                    dialogService.Alert($"No crash entries found for the specified timeframe.", "Crash Logs", false);
                } else {
                    dialogService.Alert($"Log generated (entries: {count}): {dotnetErrorLogFilename}", "Crash Logs", false);
                }
            }

            // Cleanup.
            eventLogs.ForEach(x => x.Dispose());
        }

        private void LogInternal(bool isError, string target, string source, LogMessageFormat format, string message) {
            // The plain overloads pass LogMessageFormat.Text; the timestamp is taken before the
            // file write and the event.
            LogEntry logEntry = new LogEntry(DateTime.Now, isError, target, source, format, message);
            WriteLogEntry(logEntry);
            LogEntryAdded?.Invoke(this, new LogEntryEventArgs(logEntry));
        }

        private void WriteLogEntry(LogEntry entry) {
            string sanitizedTarget = Sanitize(entry.Target);
            string logsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            // Target "Feed/A" as an error goes to "yyyy-MM-dd_Feed_A_errors.log", with today's
            // date in place of the pattern; messages from the same target go to the same name
            // without "_errors".
            string logFilename = Path.Combine(logsDirectory, $"{DateTime.Today:yyyy-MM-dd}_{sanitizedTarget}{(entry.IsError ? "_errors" : "")}.log");

            if (!Directory.Exists(logsDirectory)) {
                Directory.CreateDirectory(logsDirectory);
            }

            lock (_lock) {
                _entries.Add(entry);
                using (StreamWriter logWriter = new StreamWriter(logFilename, true)) {
                    // Source is left-aligned in a 10-character column; longer values are not cut,
                    // so the message column shifts.
                    logWriter.WriteLine($"{entry.FormattedTimestamp}    {entry.Source,-10} {entry.Message}");
                }
            }
        }

        private string Sanitize(string value) {
            // Runs of invalid characters collapse to one underscore and leading or trailing ones
            // vanish: "a<>b" becomes "a_b" and "<a>" becomes "a".
            return string.Join("_", value.Split(Path.GetInvalidFileNameChars(), StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
