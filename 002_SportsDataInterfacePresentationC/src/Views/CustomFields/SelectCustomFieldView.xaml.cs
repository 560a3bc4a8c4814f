using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.CustomFields
{
    /// <summary>
    /// Interaction logic for SelectCustomFieldView.xaml
    /// </summary>
    public partial class SelectCustomFieldView : Window
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectCustomFieldView"/> class.
        /// </summary>
        public SelectCustomFieldView()
        {
            // Loads the window's XAML. No DataContext is set, so the code that opens this window
            // provides the view model.
            InitializeComponent();
        }

        #endregion Construction
    }
}
