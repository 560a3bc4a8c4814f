using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.ColorSelector
{
    /// <summary>
    /// Interaction logic for ColorSelectorView.xaml
    /// </summary>
    public partial class ColorSelectorView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSelectorView"/> class.
        /// </summary>
        public ColorSelectorView()
        {
            // Only loads the XAML. No view model is assigned here, so it comes from the caller or
            // the markup.
            InitializeComponent();
        }

        #endregion Construction
    }
}
