using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Services;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Managers
{
    /// <summary>
    /// Manages all IDataStreamService subscriptions.
    /// </summary>
    public class DataStreamManager
    {
        //
        // Singleton,
        //
        private static DataStreamManager _instance;

        //
        // List of IDataStreamService and their configurations.
        //
        private List<IDataStreamService> _services = new List<IDataStreamService>();

        private DataStreamManager() { }

        public static DataStreamManager Instance
        {
            // Created on first access and shared process-wide.
            get { return _instance ?? (_instance = new DataStreamManager()); }
        }

        /// <summary>
        /// Adds a specific IDataStreamService to the stream manager.
        /// </summary>
        /// <param name="service">Instance of IDataStreamService.</param>
        public void AddService(IDataStreamService service)
        {
            // Duplicates are not checked, so a service added twice starts twice.
            _services.Add(service);
        }

        /// <summary>
        /// Starts all services that OutCues is configured to run.
        /// </summary>
        public void StartServices()
        {
            // Services start in the order added; an exception stops the rest from starting.
            _services.ForEach(service => service.Start());
        }
    }
}
