using System.Threading;

using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Managers
{
    /// <summary>
    /// Provides the ability to easily run actions on the UI thread
    /// </summary>
    public static class UiThreadManager
    {
        // WPF synchronization context tied to the UI thread
        private static SynchronizationContext _context;

        /// <summary>
        /// This MUST be called somewhere on the UI thread early on in the WPF application startup
        /// </summary>
        /// <param name="context">The synchronization context which is generally just SynchronizationContext.Current</param>
        public static void Init(SynchronizationContext context)
        {
            // Keeps the context passed in; RunOnUiThread depends on this having been called first.
            _context = context;

            LogManager.Instance.LogMessage("general", "UiThreadManager", "Initialized");
        }

        /// <summary>
        /// Runs the given method on the UI thread
        /// </summary>
        /// <param name="method">The method to run, generally a lambda method</param>
        public static void RunOnUiThread(System.Action method)
        {
            // Send is synchronous, so the caller waits until the method has finished on the UI
            // thread.
            _context.Send(o => method(), null);
        }
    }
}
