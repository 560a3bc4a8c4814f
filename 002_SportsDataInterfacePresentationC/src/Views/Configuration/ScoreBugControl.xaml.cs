/*
 * Loads its XAML, then binds to a ScoreBugViewModel built from the configuration service passed
 * in, so this control can only be created in code with a service.
 */
using System.Windows.Controls;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class ScoreBugControl : UserControl
    {
        public ScoreBugControl(ILoadableConfigurationService service)
        {
            InitializeComponent();

            DataContext = new ScoreBugViewModel(service);
        }
    }
}
