/*
 * Provides the shared start, stop and status plumbing for CG services. Start and Stop only flip
 * IsStarted, and Update and ProcessResponse do nothing unless a subclass overrides them. A
 * subclass raises HandleRequest by passing a CgRequest to OnHandleRequest. It reports connection
 * state through OnStatusChanged, which stores IsActive, writes a log entry and then raises
 * StatusChanged. Subclasses must supply Name and SettingsManager.
 */
using System;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Domain.CgServices {
    public abstract class BaseCgService : ICgService {
        public event EventHandler<CgRequestEventArgs> HandleRequest; 

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public abstract string Name {
            get;
        }

        /// <summary>
        /// Gets the settings manager.
        /// </summary>
        /// <value>The settings manager.</value>
        public abstract ISettingsManager SettingsManager {
            get;
        }

        public bool IsStarted {
            get;
            protected set;
        } = false;

        public bool IsActive {
            get;
            protected set;
        } = false;

        public event EventHandler StatusChanged;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public virtual void Start() => IsStarted = true;

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public virtual void Stop() => IsStarted = false;

        public virtual void Update() {
        }

        public virtual void ProcessResponse(CgResponse response) { 
        }

        /// <summary>
        /// The null-conditional invoke lets this run with no subscribers, in which case the request
        /// is simply dropped.
        /// </summary>
        protected virtual void OnHandleRequest(CgRequest request) {
            this.HandleRequest?.Invoke(this, new CgRequestEventArgs(request));
        }

        /// <summary>
        /// IsActive is assigned before the log call and the event, so the log text and any
        /// StatusChanged handler both see the new value. The log and the event fire even when the
        /// value did not change.
        /// </summary>
        protected virtual void OnStatusChanged(bool isActive) {
            IsActive = isActive;

            // Log it
            LogManager.Instance.LogMessage("cg", Name, $"Status changed: IsActive={IsActive}");

            StatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
