using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.CustomFields
{
    /// <summary>
    /// Interaction logic for EditCustomFieldArgumentsView.xaml
    /// </summary>
    public partial class EditCustomFieldArgumentsView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="EditCustomFieldArgumentsView"/> class.
        /// </summary>
        public EditCustomFieldArgumentsView()
        {
            // Only loads the XAML. The view model is not created here, so it has to be assigned by
            // the caller or by the markup.
            InitializeComponent();
        }

        #endregion Construction
    }
}
