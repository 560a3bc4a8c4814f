using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.Testing;

namespace SportsDataInterface.Presentation.Common.Views.Testing
{
    /// <summary>
    /// Page test console: runs a test on the selected page and lists the resulting tab values.
    /// </summary>
    public partial class PageTestConsoleView : UserControl
    {
        public PageTestConsoleView()
        {
            InitializeComponent();

            DataContext = new PageTestConsoleViewModel();
        }
    }
}
