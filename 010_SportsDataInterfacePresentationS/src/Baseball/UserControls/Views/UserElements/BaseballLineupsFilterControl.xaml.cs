using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views.UserElements
{
    /// <summary>
    /// Live control of the element; its view model is a BaseballLineupsFilterViewModel made from UserElement.
    /// </summary>
    public partial class BaseballLineupsFilterControl : UserElementControlBase
    {
        public BaseballLineupsFilterControl()
        {
            InitializeComponent();
        }

        protected override void UpdateDataContext() => UserElementViewControlManager.UpdateDataContext<BaseballLineupsFilterViewModel>(this);
    }
}
