using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for SelectPageContextView.xaml
    /// </summary>
    public partial class SelectPageContextView : Window
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectPageContextView"/> class.
        /// </summary>
        public SelectPageContextView()
        {
            // Loads the window's XAML. The DataContext is not set here, so it has to be assigned
            // by whoever shows this window.
            InitializeComponent();
        }

        #endregion Construction
    }
}
