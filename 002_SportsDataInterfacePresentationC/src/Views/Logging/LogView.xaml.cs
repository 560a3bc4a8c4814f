/*
 * User control that loads its XAML and then gives itself a fresh LogViewModel as DataContext, so
 * each instance has its own model.
 */
using SportsDataInterface.Presentation.Common.ViewModels.Logging;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Logging
{
    /// <summary>
    /// Interaction logic for LogView.xaml
    /// </summary>
    public partial class LogView : UserControl
    {
        #region Construction

        public LogView()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, which replaces any DataContext this control
            // would otherwise inherit from its parent.
            DataContext = new LogViewModel();
        }

        #endregion Construction
    }
}
