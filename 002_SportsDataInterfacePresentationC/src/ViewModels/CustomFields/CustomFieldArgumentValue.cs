/*
 * Pairs a script's declared argument with the field's stored override for it. Name, IsTag and
 * Value read from the script argument. UseDefault records whether the override is kept, and it
 * raises change notification. The constructor either builds a fresh argument from the script's Id,
 * IsTag and DefaultValue, or copies the override's Id, IsTag and Value into this object's own
 * instance, so CustomFieldArgument never returns the object that was passed in.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    public class CustomFieldArgumentValue : BaseViewModel
    {
        ScriptArgument _scriptArgument;

        CustomFieldArgument _customFieldArgument = new CustomFieldArgument();

        bool _useDefault = true;

        /// <summary>
        /// A null override means the field stores nothing for this argument, so UseDefault stays
        /// true; assigning true there raises no notification because the flag already starts true.
        /// scriptArgument must not be null here or in the getters that read it later.
        /// </summary>
        public CustomFieldArgumentValue(ScriptArgument scriptArgument, CustomFieldArgument customFieldArgument)
        {
            _scriptArgument = scriptArgument;

            if (customFieldArgument == null)
            {
                // Create a new CustomFieldArgument from the ScriptArgument source
                _customFieldArgument = new CustomFieldArgument
                {
                    Id = scriptArgument.Id,
                    IsTag = scriptArgument.IsTag,
                    Value = scriptArgument.DefaultValue,
                };

                // Use the default
                UseDefault = true;
            }
            else
            {
                // Use the Custom Field values
                _customFieldArgument.Id = customFieldArgument.Id;
                _customFieldArgument.IsTag = customFieldArgument.IsTag;
                _customFieldArgument.Value = customFieldArgument.Value;

                // Use the provided value
                UseDefault = false;
            }
        }

        public string Name => _scriptArgument.Name;

        public bool IsTag => _scriptArgument.IsTag;

        public string Value => _scriptArgument.DefaultValue;

        /// <summary>
        /// Notifies only when the flag actually changes, so assigning the same value again is
        /// silent.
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

        public CustomFieldArgument CustomFieldArgument => _customFieldArgument;
    }
}
