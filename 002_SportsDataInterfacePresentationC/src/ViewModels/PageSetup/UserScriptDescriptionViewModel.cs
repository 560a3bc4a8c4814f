/*
 * Builds a one-line description of a field's custom script, listing each script argument as
 * "$name: value" and then each script key as "name: value", joined by commas. Description is kept
 * current by listening to the field view model for a replaced custom field, to four collections,
 * and to each item in them. The four collections are the field model's argument and key values and
 * the script's argument and key definitions. Any collection change tears down and rebuilds all
 * subscriptions. PerformRelease removes these subscriptions and then detaches from the field view
 * model.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ScriptServices;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class UserScriptDescriptionViewModel : BaseViewModel
    {
        private FieldViewModel _fieldViewModel;
        /// <summary>
        /// Items whose PropertyChanged is subscribed, kept so exactly those items can be
        /// unsubscribed later.
        /// </summary>
        List<INotifyPropertyChanged> _scriptObjects = new List<INotifyPropertyChanged>();
        /// <summary>
        /// The script currently watched, or null when the field has no valid custom field; clearing
        /// needs it to detach from the same collections that were attached.
        /// </summary>
        Script _customField = null;

        public UserScriptDescriptionViewModel(FieldViewModel fieldViewModel)
        {
            _fieldViewModel = fieldViewModel;
            _fieldViewModel.PropertyChanged += _fieldViewModel_PropertyChanged;
            UpdateCustomFieldHandlers();
        }

        public string Description => GetDescription();

        protected override void PerformRelease()
        {
            ClearCustomFieldHandlers();
            _fieldViewModel.PropertyChanged -= _fieldViewModel_PropertyChanged;
            base.PerformRelease();
        }

        private string GetDescription()
        {
            List<string> parts = new List<string>();

            if (_customField != null)
            {

                if (_customField.ScriptArguments.Count > 0)
                {
                    // Example: an argument "team" valued "Home" and a key "id" valued "7" give
                    // "$team: Home, id: 7".
                    parts.AddRange(_customField.ScriptArguments.Select(arg => "$" + arg.Name + ": " + arg.GetValue(_fieldViewModel.Model, _customField)));
                }

                if (_customField.ScriptKeys.Count > 0)
                {
                    parts.AddRange(_customField.ScriptKeys.Select(key => key.Name + ": " + key.GetValue(_fieldViewModel.Model)));
                }
            }

            // With no custom field, or no arguments and keys, this returns an empty string.
            return string.Join(", ", parts);
        }

        private void UpdateCustomFieldHandlers()
        {
            // Clearing runs before _customField is replaced, so the old script's collections are
            // the ones detached.
            ClearCustomFieldHandlers();
            // A custom field that is present but not valid is treated as absent.
            _customField = _fieldViewModel.HasValidCustomField ? _fieldViewModel.CustomField : null;

            if (_customField != null)
            {
                _fieldViewModel.Model.CustomFieldArguments.CollectionChanged += ScriptObject_CollectionChanged;
                _fieldViewModel.Model.CustomFieldKeys.CollectionChanged += ScriptObject_CollectionChanged;
                _customField.ScriptArguments.CollectionChanged += ScriptObject_CollectionChanged;
                _customField.ScriptKeys.CollectionChanged += ScriptObject_CollectionChanged;

                _scriptObjects.AddRange(_fieldViewModel.Model.CustomFieldArguments);
                _scriptObjects.AddRange(_fieldViewModel.Model.CustomFieldKeys);
                _scriptObjects.AddRange(_customField.ScriptArguments);
                _scriptObjects.AddRange(_customField.ScriptKeys);
                // Each item of the four collections gets the same handler, so any value or
                // definition edit refreshes Description.
                foreach (var so in _scriptObjects)
                    so.PropertyChanged += ScriptObject_PropertyChanged;
            }

            NotifyPropertyChanged(nameof(Description));
        }

        private void ClearCustomFieldHandlers()
        {
            // Relies on the list built by the last update, which is emptied here so items are
            // never unsubscribed twice.
            foreach (var so in _scriptObjects)
                so.PropertyChanged -= ScriptObject_PropertyChanged;
            _scriptObjects.Clear();

            if (_customField != null)
            {
                _fieldViewModel.Model.CustomFieldArguments.CollectionChanged -= ScriptObject_CollectionChanged;
                _fieldViewModel.Model.CustomFieldKeys.CollectionChanged -= ScriptObject_CollectionChanged;
                _customField.ScriptKeys.CollectionChanged -= ScriptObject_CollectionChanged;
                _customField.ScriptArguments.CollectionChanged -= ScriptObject_CollectionChanged;
            }
        }

        private void _fieldViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Either property can change which script applies, so both trigger a full rebuild.
                case nameof(FieldViewModel.CustomField):
                case nameof(FieldViewModel.HasValidCustomField):
                    UpdateCustomFieldHandlers();
                    break;
            }
        }

        private void ScriptObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(Description));
        }

        private void ScriptObject_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilding rather than patching gives newly added items handlers, removes handlers
            // from removed items, and also re-raises Description.
            UpdateCustomFieldHandlers();
        }
    }
}
