using System;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Configuration {
    /// <summary>
    /// Formats values by per-project styles read from the project properties under the key
    /// "category.format". The caller's default applies when the key is unset.
    /// </summary>
    public class ProjectFormattingManager : IFormattingManager {
        private IProjectManager _projectManager;
        
        public ProjectFormattingManager() {
            // The project manager is resolved once, but its ProjectContainer is read on each call,
            // so formatting follows whichever project is loaded.
            this._projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
        }

        public string FormatTextCaseStyle(string value, string category, string format, TextCaseStyle defaultValue) {
            // Null text comes back as null without reading the style.
            if (value == null) {
                return null;
            }
            
            TextCaseStyle style = this._projectManager.ProjectContainer.Properties.Get<TextCaseStyle>($"{category}.{format}", defaultValue);
            
            switch (style) {
                case TextCaseStyle.Upper:
                    // ToUpper and ToLower use the current culture's casing rules. Any other style
                    // returns the text unchanged.
                    return value.ToUpper();
                case TextCaseStyle.Lower:
                    return value.ToLower();
                default:
                    return value;
            }
        }

        public string FormatOrdinalStyle(int value, string category, string format, string defaultValue) {
            string style = this._projectManager.ProjectContainer.Properties.Get<string>($"{category}.{format}", defaultValue);
            
            // The placeholders are case sensitive and none contains another, so the order of
            // replacement does not matter. For example, 22 with "{n} / {nn} / {NNN}" gives "22 /
            // 22nd / 22ND".
            style = style.Replace("{n}", value.ToString());
            style = style.Replace("{nn}", ProjectFormattingManager.Ordinalize(value));
            style = style.Replace("{NN}", ProjectFormattingManager.Ordinalize(value).ToUpper());
            style = style.Replace("{nnn}", ProjectFormattingManager.OrdinalToWord(value));
            style = style.Replace("{NNN}", ProjectFormattingManager.OrdinalToWord(value).ToUpper());
            
            return style;
        }

        /// <summary>
        /// Words exist only for 1 to 10. Any other value falls back to the numeric form, so 11
        /// gives "11th".
        /// </summary>
        private static string OrdinalToWord(int value) {
            switch (value) {
                case 1:
                    return "First";
                case 2:
                    return "Second";
                case 3:
                    return "Third";
                case 4:
                    return "Fourth";
                case 5:
                    return "Fifth";
                case 6:
                    return "Sixth";
                case 7:
                    return "Seventh";
                case 8:
                    return "Eighth";
                case 9:
                    return "Ninth";
                case 10:
                    return "Tenth";
                default:
                    return ProjectFormattingManager.Ordinalize(value);
            }
        }

        private static string Ordinalize(int number) {

            // 11, 12 and 13, and likewise 111 or 212, take "th" even though they end in 1, 2 or 3.
            // A negative value leaves a negative remainder and so always takes "th".
            if (((number % 100) >= 11) && ((number % 100) <= 13))
                return number + "th";

            switch (number % 10) {
                case 1:
                    return number + "st";
                case 2:
                    return number + "nd";
                case 3:
                    return number + "rd";
                default:
                    return number + "th";
            }
        }

        public string FormatNumber(double value, string category, string format, string defaultValue) {
            try {
                string style = this._projectManager.ProjectContainer.Properties.Get<string>($"{category}.{format}", defaultValue);

                bool trimPercent = false;

                // In .NET custom formats, "%" multiplies the value by 100 and prints the sign. A
                // doubled "%%" is reduced to one, so 0.456 with "0.0%%" gives "45.6%". A single
                // "%" still scales the value but the sign is removed, so 0.456 with "0.0%" gives
                // "45.6".
                if (style.Contains("%%")) {
                    style = style.Replace("%%", "%");
                }
                else if (style.Contains("%")) {
                    trimPercent = true;
                }

                style = value.ToString(style);

                if (trimPercent) {
                    style = style.Replace("%", "");
                }

                return style;
            }
            catch(Exception) {
                return value.ToString();
            }
        }
    }
}
