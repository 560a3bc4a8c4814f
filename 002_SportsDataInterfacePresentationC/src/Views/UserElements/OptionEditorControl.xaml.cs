/*
 * Editor control made from code for one user element; the constructor wraps the element in a new
 * OptionEditorViewModel and uses it as DataContext.
 */
using SportsDataInterface.Domain.Projects;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.UserElements
{
    /// <summary>
    /// Interaction logic for OptionEditorControl.xaml
    /// </summary>
    public partial class OptionEditorControl
    {
        #region Construction

        public OptionEditorControl(UserElement userElement)
        {
            InitializeComponent();

            // Set after InitializeComponent, giving every instance a separate view model.
            DataContext = new ViewModels.UserElements.OptionEditorViewModel(userElement);
        }

        #endregion Construction
    }
}
