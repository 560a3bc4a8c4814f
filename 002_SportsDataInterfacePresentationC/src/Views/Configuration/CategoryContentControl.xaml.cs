/*
 * Code-behind that only loads the control's XAML; it sets no DataContext of its own.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class CategoryContentControl : UserControl
    {
        public CategoryContentControl()
        {
            InitializeComponent();
        }
    }
}
