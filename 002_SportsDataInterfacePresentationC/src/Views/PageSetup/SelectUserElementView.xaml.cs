/*
 * Window code-behind that only loads its XAML, leaving the DataContext to be set by whoever
 * creates and shows it.
 */
using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for SelectUserElementView.xaml
    /// </summary>
    public partial class SelectUserElementView : Window
    {
        #region Construction

        public SelectUserElementView()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}
