using System;
using System.Diagnostics;

namespace SportsDataInterface.Domain.Utilities
{
    /// <summary>
    /// Defines the PerfUtils class.
    /// </summary>
    public static class PerfUtils
    {
        #region Methods

        /// <summary>
        /// Resets the perf timer.
        /// </summary>
        public static void ResetPerfTimer() { _perfTimer.Reset(); }

        /// <summary>
        /// Starts the perf timer.
        /// </summary>
        public static void StartPerfTimer() { _perfTimer.Start(); }

        /// <summary>
        /// Stops the perf timer.
        /// </summary>
        public static void StopPerfTimer() { _perfTimer.Stop(); }

        /// <summary>
        /// Prints the perf timer.
        /// </summary>
        public static void PrintPerfTimer() { Console.WriteLine(String.Format("PerfTimer: took {0}ms", _perfTimer.ElapsedMilliseconds)); }

        /// <summary>
        /// Stops the and print perf timer.
        /// </summary>
        public static void StopAndPrintPerfTimer()
        {
            // Elapsed time keeps adding up over every Start/Stop pair until ResetPerfTimer. All
            // callers share the one static stopwatch, so nested or concurrent timings mix
            // together.
            StopPerfTimer();
            PrintPerfTimer();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The perf timer
        /// </summary>
        private static Stopwatch _perfTimer = new Stopwatch();

        #endregion
    }
}
