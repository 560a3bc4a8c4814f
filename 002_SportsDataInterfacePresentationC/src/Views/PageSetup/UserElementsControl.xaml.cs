using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for UserElementsControl.xaml
    /// </summary>
    public partial class UserElementsControl
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="UserElementsControl"/> class.
        /// </summary>
        public UserElementsControl()
        {
            // Only loads the XAML. No DataContext is assigned here, so it is inherited from the
            // parent or set by the markup.
            InitializeComponent();
        }

        #endregion Construction
    }
}
