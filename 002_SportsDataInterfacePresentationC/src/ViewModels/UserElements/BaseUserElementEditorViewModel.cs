/*
 * Non-generic base for user element editors, letting a dialog hold any editor and call Validate
 * and Save without knowing its properties type.
 */
using SportsDataInterface.Domain.Projects;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public abstract class BaseUserElementEditorViewModel : BaseUserElementViewModel
    {
        private string _name;
        public BaseUserElementEditorViewModel(UserElement userElement) : base(userElement)
        {
            // Name is a working copy; the element's own name changes only when Save writes it.
            Name = userElement.Name;
        }

        public abstract bool Validate(out string errorMessage);
        public abstract void Save();

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged(nameof(Name));
                }
            }
        }
    }
}
