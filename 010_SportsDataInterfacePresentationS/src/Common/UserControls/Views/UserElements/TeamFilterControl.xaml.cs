using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements
{
    /// <summary>
    /// Live control of the element; its view model is a TeamFilterViewModel made from UserElement.
    /// </summary>
    public partial class TeamFilterControl : UserElementControlBase
    {
        public TeamFilterControl()
        {
            InitializeComponent();
        }

        protected override void UpdateDataContext() => UserElementViewControlManager.UpdateDataContext<TeamFilterViewModel>(this);
    }
}
