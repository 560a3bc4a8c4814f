/*
 * Hosts the property editor of one baseball player filter element. The constructor takes the
 * element and binds a new BaseballPlayerFilterEditorViewModel built over it, so each editor
 * instance edits only that element.
 */
using System.Windows.Controls;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views.UserElements
{
    /// <summary>
    /// Property editor of the element, on a BaseballPlayerFilterEditorViewModel.
    /// </summary>
    public partial class BaseballPlayerFilterEditorControl : UserControl
    {
        public BaseballPlayerFilterEditorControl(UserElement userElement)
        {
            InitializeComponent();

            DataContext = new BaseballPlayerFilterEditorViewModel(userElement);
        }
    }
}
