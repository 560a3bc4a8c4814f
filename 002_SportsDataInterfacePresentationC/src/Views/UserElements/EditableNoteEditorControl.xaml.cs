/*
 * Editor control created from code for a single user element: its only constructor takes the
 * element and wraps it in a new EditableNoteEditorViewModel used as DataContext.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.UserElements
{
    /// <summary>
    /// Interaction logic for EditableNoteEditorControl.xaml
    /// </summary>
    public partial class EditableNoteEditorControl
    {
        #region Construction

        public EditableNoteEditorControl(UserElement userElement)
        {
            InitializeComponent();

            // Each control instance gets its own view model, built after the XAML has loaded.
            DataContext = new EditableNoteEditorViewModel(userElement);
        }

        #endregion Construction
    }
}
