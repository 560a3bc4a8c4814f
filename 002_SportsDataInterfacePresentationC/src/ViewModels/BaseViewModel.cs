using System;
using SportsDataInterface.Domain;
using SportsDataInterface.Presentation.Common.Managers;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// Defines a view model.
    /// </summary>
    public abstract class BaseViewModel : BindableBase
    {
        /// <summary>
        /// Releases the view model from usage.
        /// </summary>
        public void Release()
        {
            // The flag is set before PerformRelease. A second call, including one made from inside
            // PerformRelease, does nothing, and a released view model stays released.
            if (Released == true) return;

            Released = true;

            PerformRelease();
        }

        /// <summary>
        /// Performs release actions on the view model that
        /// can be overridden by derived classes.
        /// </summary>
        protected virtual void PerformRelease()
        {
        }

        /// <summary>
        /// Gets whether the view model has been released.
        /// </summary>
        public bool Released { get; private set; } = false;

        protected virtual void RunOnUiThread(Action action) => UiThreadManager.RunOnUiThread(action);
    }
}
