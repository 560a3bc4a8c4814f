/*
 * Hosts the property editor of one basketball lineups filter element. The constructor binds a new
 * BasketballLineupsFilterEditorViewModel built over the element it is given, so each instance
 * edits only that element.
 */
using System.Windows.Controls;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views.UserElements
{
    /// <summary>
    /// Property editor of the element, on a BasketballLineupsFilterEditorViewModel.
    /// </summary>
    public partial class BasketballLineupsFilterEditorControl : UserControl
    {
        public BasketballLineupsFilterEditorControl(UserElement userElement)
        {
            InitializeComponent();

            DataContext = new BasketballLineupsFilterEditorViewModel(userElement);
        }
    }
}
