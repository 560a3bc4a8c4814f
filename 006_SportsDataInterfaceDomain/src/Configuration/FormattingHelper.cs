/*
 * Static shortcuts that resolve managers from DependencyManager on every call. GetProjectProperty
 * reads a project property named "category.propertyName" with a fallback, and the other two
 * forward number and ordinal formatting to the resolved IFormattingManager.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Configuration {
    public static class FormattingHelper {
        public static T GetProjectProperty<T>(string category, string propertyName, T defaultValue) {
            IProjectManager projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            // Uses the caller's fallback rather than a configured default, and never adds a
            // "_name" suffix to the property name.
            return projectManager.ProjectContainer.Properties.Get($"{category}.{propertyName}", defaultValue);
        }

        public static string FormatOrdinalStyle(int value, string category, string format, string defaultValue) => DependencyManager.Instance.ResolveInstance<IFormattingManager>().FormatOrdinalStyle(value, category, format, defaultValue);

        public static string FormatNumber(double value, string category, string format, string defaultValue) => DependencyManager.Instance.ResolveInstance<IFormattingManager>().FormatNumber(value, category, format, defaultValue);
    }
}
