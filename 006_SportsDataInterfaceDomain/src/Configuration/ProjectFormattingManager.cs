/*
 * Formats text case, ordinals and numbers using style values stored in the current project's
 * Properties. Each style is read under the key "category.format", and the caller's default is used
 * when that key is absent. The project manager is resolved once in the constructor through
 * DependencyManager, so every call reads from whatever ProjectContainer it holds at that moment.
 */
using System;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Utilities;

namespace SportsDataInterface.Domain.Configuration {
    public class ProjectFormattingManager : IFormattingManager {
        private IProjectManager _projectManager;
        
        public ProjectFormattingManager() {
            this._projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
        }

        public string FormatTextCaseStyle(string value, string category, string format, TextCaseStyle defaultValue) {
            // A null input returns null before any property lookup takes place.
            if (value == null) {
                return null;
            }
            
            // For category "Team" and format "Name", the key is "Team.Name".
            TextCaseStyle style = this._projectManager.ProjectContainer.Properties.Get<TextCaseStyle>($"{category}.{format}", defaultValue);
            
            switch (style) {
                case TextCaseStyle.Upper:
                    return value.ToUpper();
                case TextCaseStyle.Lower:
                    return value.ToLower();
                // Any style other than Upper or Lower, including unknown values, returns the text
                // unchanged.
                default:
                    return value;
            }
        }

        public string FormatOrdinalStyle(int value, string category, string format, string defaultValue) {
            string style = this._projectManager.ProjectContainer.Properties.Get<string>($"{category}.{format}", defaultValue);
            
            return Formatting.FormatOrdinal(style, value);
        }

        public string FormatNumber(double value, string category, string format, string defaultValue) {
            // Any exception from the lookup or from Formatting.FormatNumber falls back to
            // value.ToString(). FormatOrdinalStyle has no such catch, so its exceptions reach the
            // caller.
            try {
                string style = this._projectManager.ProjectContainer.Properties.Get<string>($"{category}.{format}", defaultValue);
                return Formatting.FormatNumber(style, value);
            }
            catch(Exception) {
                return value.ToString();
            }
        }
    }
}
