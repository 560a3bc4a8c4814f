/*
 * Lists the user element types offered by each page service in a dialog, each paired with its
 * service, and closes the dialog with true as soon as one is chosen.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class SelectUserElementViewModel : BaseDialogViewModel
    {

        private UserElementTypeViewModel _selectedUserElement;

        public ViewModelCollection<UserElementTypeViewModel> UserElements { get; } = new ViewModelCollection<UserElementTypeViewModel>();

        public SelectUserElementViewModel() : base()
        {
            LoadUserElementTypes();
        }

        private void LoadUserElementTypes()
        {
            var services = PageServiceManager.Instance.GetPageServices();
            foreach (var service in services)
            {
                foreach (var ue in service.GetUserElements())
                {
                    // Types from all services are flattened into one list in service order, with
                    // no removal of duplicates.
                    UserElements.Add(new UserElementTypeViewModel(ue, service));
                }
            }
        }

        public UserElementTypeViewModel SelectedUserElement
        {
            get { return _selectedUserElement; }
            set
            {
                // Null assignments are ignored, so clearing the selection in the UI neither resets
                // the choice nor closes the dialog; no change notification is raised.
                if (value != null)
                {
                    _selectedUserElement = value;
                    Close(true);
                }
            }
        }


    }

    /// <summary>
    /// Carries a type definition together with the service that offers it, so the caller knows
    /// which service the chosen type belongs to.
    /// </summary>
    public class UserElementTypeViewModel : BaseViewModel
    {
        public UserElementTypeViewModel(UserElementTypeDef userElement, IPageService service)
        {
            UserElement = userElement;
            Service = service;
        }

        public UserElementTypeDef UserElement { get; }
        public IPageService Service { get; }
    }
}
