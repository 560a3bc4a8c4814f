using SportsDataInterface.Domain.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Projects
{
    /// <summary>
    /// The program's project manager: the project file through FileProjectLoader, with the types
    /// plugins registered as the extra types of the project XML. References to missing entities
    /// are dropped on every load.
    /// </summary>
    public class DefaultProjectManager : IProjectManager
    {
        private readonly FileProjectLoader _loader;

        /// <summary>
        /// Loads the last project at once, so the configuration container must be registered and
        /// the plugins initialized first.
        /// </summary>
        public DefaultProjectManager()
        {
            _loader = new FileProjectLoader(PluginManager.Instance.Types);
            _loader.Loading += (sender, e) => ProjectLoading?.Invoke(this, e);
            _loader.Loaded += (sender, e) =>
            {
                ProjectConsistencyHelper.EnsureConsistency(_loader.Project);
                ProjectLoaded?.Invoke(this, e);
            };
            ProjectConsistencyHelper.EnsureConsistency(_loader.Project);
        }

        public IProjectContainer ProjectContainer => _loader.Project;

        public event EventHandler ProjectLoading;

        public event EventHandler ProjectLoaded;

        public string ProjectLocation => _loader.ProjectPath;

        public void Load() => _loader.Load();

        public void Load(string path) => _loader.Load(path);

        public void Save() => _loader.Save();

        public void Save(bool deferred) => _loader.Save(deferred);

        public void SaveAs() => _loader.SaveAs();

        public string GenerateProjectEntityId() => Guid.NewGuid().ToString();

        public string GenerateUniqueScriptName(string baseName)
            => GenerateUniqueName(ProjectContainer.ScriptFolders.SelectMany(x => x.Scripts).Select(x => x.Name), baseName);

        public string GenerateUniqueScriptArgumentName(IEnumerable<ScriptArgument> arguments, string baseName)
            => GenerateUniqueName(arguments.Select(x => x.Name), baseName);

        public string GenerateUniqueScriptKeyName(IEnumerable<ScriptKey> keys, string baseName)
            => GenerateUniqueName(keys.Select(x => x.Name), baseName);

        /// <summary>
        /// The base name if unused, else its trailing number replaced by the first free one:
        /// "arg1" gives "arg2", "helper" gives "helper1" and "User Script" gives "User Script 1".
        /// </summary>
        private static string GenerateUniqueName(IEnumerable<string> names, string baseName)
        {
            var used = new HashSet<string>(names);
            if (!used.Contains(baseName))
                return baseName;

            var root = baseName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            if (root.Contains(" ") && !root.EndsWith(" "))
                root += " ";

            for (var n = 1; ; n++)
                if (!used.Contains(root + n))
                    return root + n;
        }
    }
}
