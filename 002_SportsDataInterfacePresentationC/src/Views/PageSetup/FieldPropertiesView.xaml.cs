/*
 * Window code-behind that only loads its XAML; it creates no view model, so the DataContext its
 * bindings read must be provided by the caller.
 */
using SportsDataInterface.Domain.Projects;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for FieldPropertiesView.xaml
    /// </summary>
    public partial class FieldPropertiesView : Window
    {
        #region Construction

        public FieldPropertiesView()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}
