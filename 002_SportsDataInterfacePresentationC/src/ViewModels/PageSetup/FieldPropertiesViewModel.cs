/*
 * Dialog model for editing a field's array settings. The constructor copies the four array values
 * from the Field into local bindable properties, so edits do not reach the field while the dialog
 * is open. SaveCommand writes all four back and then closes the dialog with true. Closing any
 * other way leaves the Field as it was, and the values are written back as entered, with no range
 * checks here.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common;
using SportsDataInterface.Presentation.Common.Commands;
namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class FieldPropertiesViewModel : BaseDialogViewModel
    {
        /// <summary>
        /// These four fields hold the pending edits, separate from the Field until Save runs.
        /// </summary>
        private bool _isArrayEnabled;
        private int _arrayStart;
        private int _arrayCount;
        private int _arrayIncrement;
        public FieldPropertiesViewModel(Field field)
        {
            Field = field;
            IsArrayEnabled = field.IsArrayEnabled;
            ArrayStart = field.ArrayStart;
            ArrayCount = field.ArrayCount;
            ArrayIncrement = field.ArrayIncrement;
        }
        public Field Field { get; }
        /// <summary>
        /// Each read of this property builds a new command, and each command runs Save.
        /// </summary>
        public RelayCommand SaveCommand => new RelayCommand(Save);
        public bool IsArrayEnabled
        {
            get => _isArrayEnabled;
            set
            {
                if (_isArrayEnabled != value)
                {
                    _isArrayEnabled = value;
                    NotifyPropertyChanged(nameof(IsArrayEnabled));
                }
            }
        }
        public int ArrayStart
        {
            get => _arrayStart;
            set
            {
                if (_arrayStart != value)
                {
                    _arrayStart = value;
                    NotifyPropertyChanged(nameof(ArrayStart));
                }
            }
        }
        public int ArrayCount
        {
            get => _arrayCount;
            set
            {
                if (_arrayCount != value)
                {
                    _arrayCount = value;
                    NotifyPropertyChanged(nameof(ArrayCount));
                }
            }
        }
        public int ArrayIncrement
        {
            get => _arrayIncrement;
            set
            {
                if (_arrayIncrement != value)
                {
                    _arrayIncrement = value;
                    NotifyPropertyChanged(nameof(ArrayIncrement));
                }
            }
        }
        private void Save(object o)
        {
            Field.IsArrayEnabled = IsArrayEnabled;
            Field.ArrayStart = ArrayStart;
            Field.ArrayCount = ArrayCount;
            Field.ArrayIncrement = ArrayIncrement;
            // Close comes after the write-back, so code that reacts to the dialog result sees the
            // field already updated.
            Close(true);
        }
    }
}
