/*
 * Control for linked reports whose code-behind only loads its XAML. It sets no DataContext in
 * code, so bindings rely on one inherited from its parent.
 */
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using System.Dynamic;
using System.Timers;
using System.Windows;
using System.Windows.Threading;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for LinkedReportsControl.xaml
    /// </summary>
    public partial class LinkedReportsControl : System.Windows.Controls.UserControl
    {
        public LinkedReportsControl()
        {
            // All content comes from the markup.
            InitializeComponent();
          
        }
    }
}
