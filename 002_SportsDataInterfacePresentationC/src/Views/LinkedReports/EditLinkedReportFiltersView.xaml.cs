using SportsDataInterface.Domain.Projects;

using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.LinkedReports
{
    /// <summary>
    /// Interaction logic for EditLinkedReportFiltersView.xaml
    /// </summary>
    public partial class EditLinkedReportFiltersView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="EditLinkedReportFiltersView"/> class.
        /// </summary>
        public EditLinkedReportFiltersView()
        {
            // Only loads the XAML. No DataContext is set here, so the view model must be assigned
            // by the caller or by the markup.
            InitializeComponent();
        }

        #endregion Construction
    }
}
