/*
 * Keeps the one shared registry of CG services and request handlers, with at most one selected
 * service at a time. Start must run after services are added and before SelectedService is set,
 * because it looks up the saved service name among _services and assigns the settings manager that
 * every selection writes back to. When the selected service raises HandleRequest, each handler is
 * awaited in registration order and their values are merged into one CgResponse. That response
 * goes back to the same service through ProcessResponse. Status changes of the selected service
 * are re-raised as ServiceStatusChanged.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.CgServices
{
    public class CgServiceManager
    {
        #region Members

        private static CgServiceManager _instance;

        private List<ICgService> _services = new List<ICgService>();
        private List<ICgHandler> _handlers = new List<ICgHandler>();
        private Dictionary<ICgService, object> _liveInsertControls = new Dictionary<ICgService, object>();

        private GlobalSettingsManager _settingsManager = null;
        private ICgService _selectedService = null;

        #endregion

        #region Constructors

        private CgServiceManager()
        {
        }        

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access; the private constructor leaves this as the only way to get an
        /// instance.
        /// </summary>
        public static CgServiceManager Instance { get { return _instance ?? (_instance = new CgServiceManager()); } }
        /// <summary>
        /// False when no service is selected.
        /// </summary>
        public bool IsServiceActive { get { return _selectedService?.IsActive ?? false; } }
        public IEnumerable<ICgService> Services { get { return _services; } }
        public ICgService SelectedService { get { return _selectedService; } set { SetSelectedService(value); } }
        /// <summary>
        /// Null when nothing is selected or the selected service was never added with AddCgService.
        /// </summary>
        public object SelectedServiceControl { get { return _selectedService != null && _liveInsertControls.TryGetValue(_selectedService, out object control) ? control : null; } }

        #endregion

        #region Methods

        public void Start()
        {
            var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _settingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();
            // A saved name that matches no added service selects null, which then stores an empty
            // service name.
            SelectedService = _services.FirstOrDefault(x => x.Name == _settingsManager.CgServiceName);
            Started?.Invoke(this, EventArgs.Empty);
        }

        public void AddCgService(ICgService service, object liveInsertControl)
        {
            _services.Add(service);
            // Adding the same service twice puts two entries in _services but keeps only the later
            // control.
            _liveInsertControls[service] = liveInsertControl;
        }

        public void AddCgHandler(ICgHandler handler)
        {
            _handlers.Add(handler);
        }

        public object GetLiveInsertControl(ICgService service)
        {
            // Throws KeyNotFoundException for a service that was never added.
            return _liveInsertControls[service];
        }

        #endregion

        #region Private methods

        private void SetSelectedService(ICgService service)
        {
            // Computed before the swap. Reselecting the current service still stops and restarts
            // it, but raises no SelectedServiceChanged.
            bool changed = service != _selectedService;
            if (_selectedService != null)
            {
                _selectedService.Stop();
                // Unsubscribing the old service keeps its requests and status changes from
                // reaching the manager after deselection.
                _selectedService.HandleRequest -= SelectedService_HandleRequest;
                _selectedService.StatusChanged -= SelectedService_StatusChanged;
            }
            _selectedService = service;
            if (_selectedService != null)
            {
                _selectedService.HandleRequest += SelectedService_HandleRequest;
                _selectedService.StatusChanged += SelectedService_StatusChanged;
                _selectedService.Start();
            }
            // Persists the choice so the next Start can find it again by name.
            _settingsManager.CgServiceName = _selectedService?.Name ?? string.Empty;
            if (changed)
            {
                SelectedServiceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SelectedService_StatusChanged(object sender, EventArgs e)
        {
            ServiceStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handlers run one after another, not in parallel. Because Append replaces by name, a
        /// later handler's value overrides an earlier one for the same tab.
        /// </summary>
        private async void SelectedService_HandleRequest(object sender, CgRequestEventArgs e)
        {
            ICgService service = sender as ICgService;
            if (service == null)
            {
                return;
            }
            CgResponse response = new CgResponse(e.Request);
            foreach (ICgHandler handler in _handlers)
            {
                var handlerResponse = await handler.GetResponseAsync(e.Request);
                // Null or empty handler responses add nothing and are not logged as handled.
                if (handlerResponse != null && handlerResponse.TabValues.Any())
                {
                    response.Append(handlerResponse);
                    LogManager.Instance.LogMessage("cg", nameof(CgServiceManager), $"Response handled by {handler.GetType().Name}");
                }
            }
            // The service is answered only when at least one handler supplied a value; otherwise
            // it gets no response at all.
            if (!response.TabValues.Any())
            {
                LogManager.Instance.LogMessage("cg", nameof(CgServiceManager), $"Response not handled");
            }
            else
            {
                service.ProcessResponse(response);
            }
        }

        #endregion

        #region Events

        public event EventHandler ServiceStatusChanged;
        public event EventHandler SelectedServiceChanged;
        public event EventHandler Started;

        #endregion
    }
}
