/*
 * Registry of settings categories, which can be nested and are each tied to a control object, and
 * of settings managers looked up by type. Managers must have parameterless constructors.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Configuration
{
    public interface IConfigurationContainer
    {
        IEnumerable<Category> Categories { get; }

        Category AddCategory(string name, object control);

        Category AddSubCategory(Category category, string name, object control);

        void AddSettingsManager<T>() where T : ISettingsManager, new();

        T GetSettingsManager<T>() where T : ISettingsManager, new();
    }
}
