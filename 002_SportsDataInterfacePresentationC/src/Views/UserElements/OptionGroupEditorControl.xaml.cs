/*
 * Editor control built from code for one user element; the constructor wraps it in a new
 * OptionGroupEditorViewModel that becomes the DataContext.
 */
using SportsDataInterface.Domain.Projects;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.UserElements
{
    /// <summary>
    /// Interaction logic for OptionGroupEditorControl.xaml
    /// </summary>
    public partial class OptionGroupEditorControl
    {
        #region Construction

        public OptionGroupEditorControl(UserElement userElement)
        {
            InitializeComponent();

            // Created after the XAML loads, one view model per control instance.
            DataContext = new ViewModels.UserElements.OptionGroupEditorViewModel(userElement);
        }

        #endregion Construction
    }
}
