using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views.UserElements
{
    /// <summary>
    /// Live control of the element; its view model is a BasketballLineupsFilterViewModel made from UserElement.
    /// </summary>
    public partial class BasketballLineupsFilterControl : UserElementControlBase
    {
        public BasketballLineupsFilterControl()
        {
            InitializeComponent();
        }

        protected override void UpdateDataContext() => UserElementViewControlManager.UpdateDataContext<BasketballLineupsFilterViewModel>(this);
    }
}
