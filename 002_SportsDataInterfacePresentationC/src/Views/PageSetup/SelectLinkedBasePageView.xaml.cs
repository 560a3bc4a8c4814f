using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for SelectLinkedBasePageView.xaml
    /// </summary>
    public partial class SelectLinkedBasePageView : Window
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectLinkedBasePageView"/> class.
        /// </summary>
        public SelectLinkedBasePageView()
        {
            // Only loads the window's XAML. No view model is created here, so the code opening
            // this window provides one.
            InitializeComponent();
        }

        #endregion Construction
    }
}
