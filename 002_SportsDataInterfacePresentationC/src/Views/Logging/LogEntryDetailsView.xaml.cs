/*
 * Window code-behind that only loads its XAML; it sets no DataContext, so any data its bindings
 * show is supplied by whoever opens it.
 */
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Logging
{
    /// <summary>
    /// Interaction logic for LogEntryDetailsView.xaml
    /// </summary>
    public partial class LogEntryDetailsView : Window
    {
        #region Construction

        public LogEntryDetailsView()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}
