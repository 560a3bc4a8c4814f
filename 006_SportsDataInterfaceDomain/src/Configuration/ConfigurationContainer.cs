/*
 * Holds the top-level settings categories and one settings manager per type. AddCategory appends a
 * root category and AddSubCategory appends a child to a given category. Each returns the new node
 * so callers can nest further. Names are not checked for duplicates.
 */
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Configuration {
    public class ConfigurationContainer : IConfigurationContainer {
        private List<Category> _categories = new List<Category>();
        private Dictionary<Type, ISettingsManager> _settingsManagers = new Dictionary<Type, ISettingsManager>();

        public IEnumerable<Category> Categories {
            get => _categories;
        }

        public Category AddCategory(string name, object control) {
            Category category = new Category(name, control);
            _categories.Add(category);
            return category;
        }

        public Category AddCategory(string name, bool projectSpecific, object control) {
            Category category = new Category(name, projectSpecific, control);
            _categories.Add(category);
            return category;
        }

        public Category AddSubCategory(Category category, string name, object control) {
            Category subCategory = new Category(name, control);
            category.Categories.Add(subCategory);
            return subCategory;
        }

        /// <summary>
        /// Parameter order differs from AddCategory: projectSpecific comes before name here.
        /// </summary>
        public Category AddSubCategory(Category category, bool projectSpecific, string name, object control) {
            Category subCategory = new Category(name, projectSpecific, control);
            category.Categories.Add(subCategory);
            return subCategory;
        }

        /// <summary>
        /// Creates at most one instance per type; a later call for the same type keeps the first
        /// instance.
        /// </summary>
        public void AddSettingsManager<T>() where T : ISettingsManager, new() {
            if (!_settingsManagers.ContainsKey(typeof(T))) {
                _settingsManagers[typeof(T)] = new T();
            }
        }

        /// <summary>
        /// Looks up by the exact type T, so a type never registered through AddSettingsManager
        /// throws KeyNotFoundException.
        /// </summary>
        public T GetSettingsManager<T>() where T : ISettingsManager, new() => (T)_settingsManagers[typeof(T)];
    }
}
