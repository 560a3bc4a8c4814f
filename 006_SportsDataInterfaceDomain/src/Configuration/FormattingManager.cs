/*
 * Single lazily created formatting manager whose defaults come from an embedded XML resource, with
 * every Item of every Group registered under its plain "group.item" name. It caches the null-value
 * placeholder and updates that cache when the item is set. It also maps name styles to text case
 * and picks the day or night label for a scheduled time using a configurable cutoff.
 */
using SportsDataInterface.Domain.Utilities;
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Domain.Configuration {
    public class FormattingManager : BaseFormattingManager {
        private static FormattingManager _instance;
        private string _nullValuePlaceholder = null;

        private FormattingManager() {
        }

        public static FormattingManager Instance {
            // Created on first access; the base constructor then loads the defaults from the
            // resource.
            get => _instance ?? (_instance = new FormattingManager());
        }

        protected override BaseConfiguration GetDefaultConfiguration() => XmlConverter.DeserializeObjectFromResource<ProjectConfiguration>(Assembly.GetExecutingAssembly(), "SportsDataInterface.Domain.Resources.DefaultProjectConfiguration.xml");

        protected override void LoadDefaultValuesFromConfiguration(BaseConfiguration configuration) {
            foreach (FormattingGroup group in configuration.FormattingConfiguration.Groups) {
                foreach (FormattingItem item in group.Items) {
                    AddDefaultValue(group.Key, item.Key, "Default", item.Default);
                }
            }
        }

        public string NullValuePlaceholder {
            get {
                // Null means "not loaded yet", so a stored null placeholder is read again on each
                // access.
                if (_nullValuePlaceholder == null) {
                    _nullValuePlaceholder = GetProperty<string>("Formatting", "NullValuePlaceholder");
                }
                return _nullValuePlaceholder;
            }
            private set {
                _nullValuePlaceholder = value;
            }
        }

        public override bool SetProperty<T>(string groupKey, string itemKey, string name, T value) {
            // Matches on the item key only, in any group or name; a non-string value sets the
            // cache to null, so the next read reloads it.
            if (itemKey == "NullValuePlaceholder") {
                NullValuePlaceholder = value as string;
            }
            return base.SetProperty(groupKey, itemKey, name, value);
        }

        public string FormatName(string style, string name) {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(style)) {
                return null;
            }

            // The item key is the style plus "Style"; for example, style "Team" reads
            // "Formatting.TeamStyle".
            TextCaseStyle caseStyle = GetProperty<TextCaseStyle>("Formatting", style + "Style");
            return Formatting.FormatTextCaseStyle(name, caseStyle);
        }

        public string FormatDayOrNight(DateTime? scheduledDateTime) {
            if (!scheduledDateTime.HasValue) {
                return null;
            }

            string dayTimeStyle = GetProperty<string>("Formatting", "DayTimeStyle");
            string nightTimeStyle = GetProperty<string>("Formatting", "NightTimeStyle");
            string dayNightTimeCutoffStyle = GetProperty<string>("Formatting", "DayNightTimeCutoffStyle");

            // Times become minutes since midnight: 17:00 becomes 1020.
            int dateTime = DateTimeToInteger(scheduledDateTime.Value.Hour, scheduledDateTime.Value.Minute);
            // 17:00 applies whenever the configured cutoff does not match the H:MM or HH:MM
            // pattern.
            int cutoff = DateTimeToInteger(17, 0);

            // The hour part accepts 0 to 29 and the minutes 00 to 59; "8:30" gives 510.
            Regex expression = new Regex(@"^(?'h'[0-2]?[0-9])\:(?'m'[0-5][0-9])$");
            Match match = expression.Match(dayNightTimeCutoffStyle.Trim());
            if (match.Success) {
                cutoff = DateTimeToInteger(Convert.ToInt32(match.Groups["h"].Value), Convert.ToInt32(match.Groups["m"].Value));
            }

            // Example: cutoff "18:30" is 1110, so 19:05 (1145) gets the night style and 18:29
            // (1109) the day style.
            return dateTime >= cutoff ? nightTimeStyle : dayTimeStyle;
        }

        internal static int DateTimeToInteger(int hour, int minute) {
            return hour * 60 + minute;
        }
    }
}
