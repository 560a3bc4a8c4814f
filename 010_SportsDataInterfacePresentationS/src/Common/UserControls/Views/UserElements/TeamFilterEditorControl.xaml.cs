/*
 * Edits the properties of one user element, which is fixed at construction. The live controls can
 * instead be handed a new UserElement later.
 */
using System.Windows.Controls;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements
{
    /// <summary>
    /// Property editor of the element, on a TeamFilterEditorViewModel.
    /// </summary>
    public partial class TeamFilterEditorControl : UserControl
    {
        public TeamFilterEditorControl(UserElement userElement)
        {
            InitializeComponent();

            // Nothing replaces this view model later, so editing another element takes a new
            // control.
            DataContext = new TeamFilterEditorViewModel(userElement);
        }
    }
}
