/*
 * Mirrors the log manager's entries in LogEntries with new ones at the top. The constructor
 * subscribes to LogEntryAdded, then loads the existing entries. Each added entry is inserted at
 * index 0 on the UI thread. PerformRelease unsubscribes and clears the list.
 */
using System.Collections.Concurrent;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.ViewModels.Logging
{
    public class LogViewModel : BaseViewModel
    {
        public ViewModelCollection<LogEntryViewModel> LogEntries { get; } = new ViewModelCollection<LogEntryViewModel>();

        public LogViewModel()
        {
            LogManager.Instance.LogEntryAdded += LogManager_LogEntryAdded;

            LoadLogEntries();
        }

        protected override void PerformRelease()
        {
            LogManager.Instance.LogEntryAdded -= LogManager_LogEntryAdded;

            LogEntries.Clear();

            base.PerformRelease();
        }

        void LoadLogEntries()
        {
            var logEntries = LogManager.Instance.GetLogEntries();

            foreach (var logEntry in logEntries)
            {
                // Inserting each at index 0 reverses the returned order; e.g. entries A, B, C end
                // up listed C, B, A.
                LogEntries.Insert(0, new LogEntryViewModel(logEntry));
            }
        }

        void LogManager_LogEntryAdded(object sender, LogEntryEventArgs e) =>
            RunOnUiThread(() => LogEntries.Insert(0, new LogEntryViewModel(e.Entry)));
    }
}
