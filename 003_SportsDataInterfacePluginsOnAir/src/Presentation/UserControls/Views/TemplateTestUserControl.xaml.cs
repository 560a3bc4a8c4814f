/*
 * Only loads its XAML; it sets no DataContext, so bindings resolve against the data context
 * inherited from the containing element.
 */
using SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels;
using System.Net.Http;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.Views
{
    /// <summary>
    /// Interaction logic for TemplateTestUserControl.xaml
    /// </summary>
    public partial class TemplateTestUserControl : System.Windows.Controls.UserControl
    {
        public TemplateTestUserControl()
        {
            InitializeComponent();
        }
    }
}
