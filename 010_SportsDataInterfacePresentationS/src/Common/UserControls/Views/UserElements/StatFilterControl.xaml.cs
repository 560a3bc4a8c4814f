using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements
{
    /// <summary>
    /// Live control of the element; its view model is a StatFilterViewModel made from UserElement.
    /// </summary>
    public partial class StatFilterControl : UserElementControlBase
    {
        public StatFilterControl()
        {
            InitializeComponent();
        }

        protected override void UpdateDataContext() => UserElementViewControlManager.UpdateDataContext<StatFilterViewModel>(this);
    }
}
