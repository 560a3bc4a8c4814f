namespace SportsDataInterface.Presentation.Common.ViewModels
{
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
