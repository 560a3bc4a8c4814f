/*
 * Stores formatting settings as named properties in the current project's property bag, and falls
 * back to defaults that each instance loads once from a configuration its subclass supplies. Reads
 * return the stored value, or else the converted default. Writes compare the string forms of the
 * old, new and default values, and remove the entry when the new value equals the default, so only
 * overrides are kept. The constructor calls GetDefaultConfiguration and then
 * LoadDefaultValuesFromConfiguration, both of which subclasses implement.
 */
using Newtonsoft.Json;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SportsDataInterface.Domain.Configuration {
    public abstract class BaseFormattingManager : IFormatManager {
        /// <summary>
        /// Keys are full property names from GetPropertyName; values are raw strings that
        /// GetDefaultValue converts on each read.
        /// </summary>
        private Dictionary<string, string> _defaultValues = new Dictionary<string, string>();

        public BaseFormattingManager() {
            ProjectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            // Runs before any subclass constructor body, so the overrides cannot depend on state
            // set there.
            LoadDefaultValuesFromConfiguration(GetDefaultConfiguration());
        }

        protected IProjectManager ProjectManager { get; }

        /// <summary>
        /// Read through ProjectManager on every access rather than cached.
        /// </summary>
        private PropertyBag _properties {
            get => ProjectManager.ProjectContainer.Properties;
        }

        public virtual T GetProperty<T>(string groupKey, string itemKey) => GetProperty<T>(groupKey, itemKey, "Default");

        public virtual T GetProperty<T>(string groupKey, string itemKey, string name) {
            string propertyName = GetPropertyName(groupKey, itemKey, name);
            T defaultValue = GetDefaultValue<T>(propertyName);
            return _properties.Get(propertyName, defaultValue);
        }

        public virtual bool SetProperty<T>(string groupKey, string itemKey, T value) => SetProperty(groupKey, itemKey, "Default", value);

        /// <summary>
        /// Returns true only when the value changes. Example with default "0" and nothing stored:
        /// setting 5 compares "0" to "5", stores 5 and returns true; setting 0 compares "5" to "0",
        /// matches the default, unsets the entry and returns true; setting 0 again finds "0" equal
        /// to "0" and returns false.
        /// </summary>
        public virtual bool SetProperty<T>(string groupKey, string itemKey, string name, T value) {
            string propertyName = GetPropertyName(groupKey, itemKey, name);
            T defaultValue = GetDefaultValue<T>(propertyName);
            T oldValue = _properties.Get<T>(propertyName, defaultValue);

            string oldValueAsString = GetStringValue<T>(oldValue);
            string valueAsString = GetStringValue<T>(value);
            string defaultValueAsString = GetStringValue<T>(defaultValue);

            if (oldValueAsString != valueAsString) {
                if (valueAsString == defaultValueAsString) {
                    _properties.Unset(propertyName);
                }
                else {
                    _properties.Set(propertyName, value);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: ("Formatting", "DayTimeStyle", "Default") gives "Formatting.DayTimeStyle"; with
        /// name "Short" it gives "Formatting.DayTimeStyle_Short".
        /// </summary>
        private string GetPropertyName(string groupKey, string itemKey, string name) {
            string propertyName = groupKey + "." + itemKey;
            if (name != "Default") {
                propertyName = propertyName + "_" + name;
            }
            return propertyName;
        }

        protected virtual void AddDefaultValue(string groupKey, string itemKey, string name, string value) => _defaultValues[GetPropertyName(groupKey, itemKey, name)] = value;

        /// <summary>
        /// A missing key yields default(T). Types whose converter reads strings are converted
        /// directly, and exceptions from that path are not caught. Other types are parsed as JSON,
        /// and a parse error gives default(T).
        /// </summary>
        protected virtual T GetDefaultValue<T>(string propertyName) {
            if (_defaultValues.TryGetValue(propertyName, out string value)) {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                if (converter == null) {
                    return default(T);
                }
                else if (!converter.CanConvertFrom(typeof(string))) {
                    try {
                        return JsonConvert.DeserializeObject<T>(value);
                    }
                    catch (Exception) {
                        return default(T);
                    }
                }
                else {
                    return (T)converter.ConvertFrom(value);
                }
            }

            return default(T);
        }

        /// <summary>
        /// Types without string conversion compare as JSON that omits default-valued members;
        /// others compare by ToString, with null staying null.
        /// </summary>
        private string GetStringValue<T>(T value) {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter != null && !converter.CanConvertFrom(typeof(string))) {
                return JsonConvert.SerializeObject(value, new JsonSerializerSettings() { DefaultValueHandling = DefaultValueHandling.Ignore });
            }
            return value == null ? null : value.ToString();
        }

        protected abstract BaseConfiguration GetDefaultConfiguration();

        protected abstract void LoadDefaultValuesFromConfiguration(BaseConfiguration configuration);
    }
}
