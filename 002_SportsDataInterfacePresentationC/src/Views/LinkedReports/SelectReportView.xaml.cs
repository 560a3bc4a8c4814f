using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.LinkedReports
{
    /// <summary>
    /// Interaction logic for SelectReportView.xaml
    /// </summary>
    public partial class SelectReportView : Window
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectReportView"/> class.
        /// </summary>
        public SelectReportView()
        {
            // Loads the window's XAML. No view model is created here, so whoever opens this window
            // supplies it.
            InitializeComponent();
        }

        #endregion Construction
    }
}
