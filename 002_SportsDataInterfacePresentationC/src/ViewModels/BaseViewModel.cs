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

    public abstract class BaseViewModel<T>
        : BaseViewModel
        where T: class
    {
        /// <summary>
        /// Stores the backing value for the Model property.
        /// </summary>
        private T _model = null;

        /// <summary>
        /// Initializes a new <see cref="BaseViewModel{T}"/> object.
        /// </summary>
        /// <param name="model">The model.</param>
        public BaseViewModel(T model)
        {
            Model = model;
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public T Model
        {
            get
            {
                return _model;
            }

            set
            {
                // Reference comparison. The constructor goes through this setter, so a non-null
                // model calls NotifyPropertyChanged during construction, and a null model does
                // not.
                if (_model != value)
                {
                    _model = value;
                    NotifyPropertyChanged("Model");
                }
            }
        }
    }
}
