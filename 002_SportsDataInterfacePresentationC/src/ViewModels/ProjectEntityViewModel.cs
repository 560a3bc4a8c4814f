using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Media;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// Represents a view model for a project entity.
    /// </summary>
    public abstract class ProjectEntityViewModel<T> : BaseViewModel<T>, IProjectEntityViewModel
        where T : ProjectEntity<T>
    {
        public ProjectEntityViewModel(T model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the project manager.
        /// </summary>
        protected IProjectManager ProjectManager => DependencyManager.Instance.ResolveInstance<IProjectManager>();

        /// <summary>
        /// Gets the current project container.
        /// </summary>
        protected IProjectContainer ProjectContainer => ProjectManager.ProjectContainer;

        /// <summary>
        /// Gets the project state view model.
        /// </summary>
        protected IProjectStateViewModel ProjectState => DependencyManager.Instance.ResolveInstance<IProjectStateViewModel>();

        /// <summary>
        /// Gets the associated project entity model.
        /// </summary>
        IProjectEntity IProjectEntityViewModel.Model => Model;

        /// <summary>
        /// Gets the entity's color.
        /// </summary>
        public virtual Color Color
        {
            get
            {
                // The stored string is parsed on every read. An unparsable or null value makes
                // this getter throw.
                return (Color)ColorConverter.ConvertFromString(Model.Color);
            }

            set
            {
                // Color.ToString() gives the #AARRGGBB form, so opaque red becomes "#FFFF0000". A
                // stored "Red" therefore differs and is rewritten in hex even for the same color.
                var newValue = value.ToString();

                if (Model.Color != newValue)
                {
                    Model.Color = newValue;
                    NotifyPropertyChanged("Color");
                }
            }
        }

        public RelayCommand SetColorCommand => new(SelectColor);


        /// <summary>
        /// The dialog gets the model itself, so any change it makes bypasses the Color setter.
        /// Color is raised every time, whether or not it changed.
        /// </summary>
        void SelectColor(object o) 
        {
            IProjectDialogService svc = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();

            svc.SelectColor(Model);

            NotifyPropertyChanged("Color");
        }
    }
}
