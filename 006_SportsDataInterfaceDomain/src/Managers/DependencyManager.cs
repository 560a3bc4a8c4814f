using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Managers
{
    /// <summary>
    /// Process-wide registry of shared services, one instance per interface type.
    /// </summary>
    public class DependencyManager
    {
        private static DependencyManager _instance;

        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        private DependencyManager() { }

        public static DependencyManager Instance
        {
            get { return _instance ?? (_instance = new DependencyManager()); }
        }

        /// <summary>
        /// A later registration for the same type replaces the earlier one.
        /// </summary>
        public void RegisterInstance<T>(T instance)
        {
            lock (_instances)
                _instances[typeof(T)] = instance;
        }

        /// <summary>
        /// Returns null (default) when nothing is registered for the type.
        /// </summary>
        public T ResolveInstance<T>()
        {
            lock (_instances)
                return _instances.TryGetValue(typeof(T), out object instance) ? (T)instance : default(T);
        }
    }
}
