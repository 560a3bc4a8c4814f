using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements
{
    /// <summary>
    /// Live control of the element; its view model is a StatGridViewModel made from UserElement.
    /// </summary>
    public partial class StatGridControl : UserElementControlBase
    {
        public StatGridControl()
        {
            InitializeComponent();
        }

        protected override void UpdateDataContext() => UserElementViewControlManager.UpdateDataContext<StatGridViewModel>(this);
    }
}
