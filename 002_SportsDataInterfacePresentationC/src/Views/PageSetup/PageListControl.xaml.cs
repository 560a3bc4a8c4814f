/*
 * Page list control that only loads its XAML; its DataContext comes from its parent unless the
 * markup sets one.
 */
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for PageListControl.xaml
    /// </summary>
    public partial class PageListControl : System.Windows.Controls.UserControl
    {
        public PageListControl()
        {
            InitializeComponent();
          
        }
    }
}
