/*
 * Hosts the property editor of one baseball lineups filter element. The caller passes the element
 * to the constructor, which binds a new BaseballLineupsFilterEditorViewModel built over it, so
 * each editor edits only that element.
 */
using System.Windows.Controls;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views.UserElements
{
    /// <summary>
    /// Property editor of the element, on a BaseballLineupsFilterEditorViewModel.
    /// </summary>
    public partial class BaseballLineupsFilterEditorControl : UserControl
    {
        public BaseballLineupsFilterEditorControl(UserElement userElement)
        {
            InitializeComponent();

            DataContext = new BaseballLineupsFilterEditorViewModel(userElement);
        }
    }
}
