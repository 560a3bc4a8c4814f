using SportsDataInterface.Domain.Managers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reflection;

namespace SportsDataInterface.Domain.Plugins
{
    /// <summary>
    /// Defines the PluginManager.
    /// </summary>
    public class PluginManager
    {
        /// <summary>
        /// Defines the _instance.
        /// </summary>
        private static PluginManager _instance;

        /// <summary>
        /// The _plugins.
        /// </summary>
        private readonly List<IPlugin> _plugins;

        /// <summary>
        /// The _types.
        /// </summary>
        private readonly List<Type> _types;

        /// <summary>
        /// The _features.
        /// </summary>
        private readonly List<IPluginFeature> _features;

        public string TestProperty { get; set; }

        /// <summary>
        /// Gets the Instance.
        /// </summary>
        public static PluginManager Instance => _instance ?? (_instance = new PluginManager());

        /// <summary>
        /// Constructor.
        /// </summary>
        private PluginManager()
        {
            _plugins = new List<IPlugin>();
            _types = new List<Type>();
            _features = new List<IPluginFeature>();
        }

        /// <summary>
        /// Gets the Plugins.
        /// </summary>
        public IEnumerable<IPlugin> Plugins => _plugins;

        /// <summary>
        /// Gets the plugin types.
        /// </summary>
        public IEnumerable<Type> Types => _types;

        /// <summary>
        /// Gets the Features.
        /// </summary>
        public IReadOnlyList<IPluginFeature> Features => _features;

            /// <summary>
            /// Gets the features belonging to the provided type
            /// </summary>
            /// <typeparam name="T">The type of plugin to retrieve
            /// </typeparam>
        public IEnumerable<T> GetFeaturesByType<T>()
            where T : IPluginFeature
        {
            // This is evaluated lazily, so registering or unregistering a feature during
            // enumeration makes the List enumerator throw.
            foreach (var feature in this._features)
            {
                if (feature is T)
                {
                    yield return (T)feature;
                }
            }
        }

        /// <summary>
        /// The RegisterType.
        /// </summary>
        /// <param name="type">The type.</param>
        public void RegisterType(Type type)
        {
            // Duplicate types are ignored, so each type is stored at most once.
            if (!_types.Contains(type))
            {
                // store type
                _types.Add(type);
            }
        }

        /// <summary>
        /// The RegisterFeature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void RegisterFeature(IPluginFeature feature)
        {
            // There is no duplicate check, so a feature registered twice is returned twice.
            _features.Add(feature);
        }

        /// <summary>
        /// Unregisters a feature
        /// </summary>
        /// <param name="feature">The feature to unregister</param>
        public void UnregisterFeature(IPluginFeature feature)
        {
            // Removes only the first matching entry and ignores a feature that was never
            // registered.
            _features.Remove(feature);
        }

        /// <summary>
        /// The LoadPlugins.
        /// </summary>
        public async Task LoadPlugins()
        {
            // Plugins load one at a time in the order they were added; if a Load throws, the later
            // plugins are not loaded.
            foreach (var plugin in _plugins)
            {
                await plugin.Load();
            }

            // Raised only after every Load has completed without throwing.
            PluginsLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The InitializePluginFromAssembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        public async Task InitializePluginFromAssembly(Assembly assembly)
        {
            LogManager.Instance.LogMessage("general", "PluginManager", "Loading plugin assembly: " + assembly.FullName);

            // Throws ReflectionTypeLoadException if any type in the assembly cannot be loaded.
            Type[] types = assembly.GetTypes();

            foreach (var type in types)
            {
                if (type.IsClass && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type))
                {
                    // The type needs a public parameterless constructor, or CreateInstance throws.
                    var plugin = (IPlugin)Activator.CreateInstance(type);
                    // The plugin is added before Initialize runs, so one whose Initialize throws
                    // stays in the list and LoadPlugins still loads it.
                    _plugins.Add(plugin);

                    LogManager.Instance.LogMessage("general", "PluginManager", "Initializing plugin: " + plugin.Name);

                    await plugin.Initialize();
                }
            }
        }

        /// <summary>
        /// Event handler raised when plugins have been loaded.
        /// </summary>
        public event EventHandler PluginsLoaded;
    }
}
