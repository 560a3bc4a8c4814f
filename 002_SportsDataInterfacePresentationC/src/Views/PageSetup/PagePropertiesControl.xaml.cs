/*
 * Page properties control whose code only loads its XAML. Any data it shows arrives through a
 * DataContext inherited from its parent.
 */
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for PagePropertiesControl.xaml
    /// </summary>
    public partial class PagePropertiesControl : UserControl
    {
        public PagePropertiesControl()
        {
            InitializeComponent();
          
        }

    }
}
