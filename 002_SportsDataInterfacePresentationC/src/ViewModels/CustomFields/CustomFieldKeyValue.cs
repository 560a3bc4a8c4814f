/*
 * Pairs a script's declared key with the field's stored override for it, exposing the script key's
 * name and default plus a UseDefault flag that notifies on change. The constructor either builds a
 * fresh key from the script's Id and DefaultValue, or copies the override's Id and Value into this
 * object's own CustomFieldKey instance.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    public class CustomFieldKeyValue : BaseViewModel
    {
        ScriptKey _scriptKey = null;

        CustomFieldKey _customFieldKey = new CustomFieldKey();

        bool _useDefault = true;

        /// <summary>
        /// A null override leaves UseDefault true, with no notification since it starts true; a
        /// supplied override switches it to false. scriptKey must not be null, as the first branch
        /// and the Name and Value getters read it.
        /// </summary>
        public CustomFieldKeyValue(ScriptKey scriptKey, CustomFieldKey customFieldKey)
        {
            _scriptKey = scriptKey;

            if (customFieldKey == null)
            {
                // Create a new CustomFieldKey from the ScriptKey source
                _customFieldKey = new CustomFieldKey
                {
                    Id = scriptKey.Id,
                    Value = scriptKey.DefaultValue,
                };

                // Use the default
                UseDefault = true;
            }
            else
            {
                // Use the Custom Field values
                _customFieldKey.Id = customFieldKey.Id;
                _customFieldKey.Value = customFieldKey.Value;

                // Use the provided value
                UseDefault = false;
            }
        }

        public string Name => _scriptKey.Name;

        public string Value => _scriptKey.DefaultValue;

        /// <summary>
        /// Notifies only when the flag actually changes.
        /// </summary>
        public bool UseDefault
        {
            get => _useDefault;
            set
            {
                if (_useDefault != value)
                {
                    _useDefault = value;
                    NotifyPropertyChanged(nameof(UseDefault));
                }
            }
        }

        public CustomFieldKey CustomFieldKey => _customFieldKey;
    }
}
