/*
 * Owns the current project and its location. It loads, saves (optionally deferred) and saves under
 * a new name, raising loading and loaded events. It also generates new entity ids and unique names
 * for scripts, script arguments and script keys. The argument and key variants take the existing
 * items that a new name must not clash with.
 */
using SportsDataInterface.Domain.Projects.Collections;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Projects
{
    public interface IProjectManager
    {
        IProjectContainer ProjectContainer { get; }

        event EventHandler ProjectLoading;

        event EventHandler ProjectLoaded;

        string ProjectLocation { get; }

        void Load();

        void Load(string path);

        void Save();

        void Save(bool deferred);

        void SaveAs();

        string GenerateProjectEntityId();

        string GenerateUniqueScriptName(string baseName);

        string GenerateUniqueScriptArgumentName(IEnumerable<ScriptArgument> arguments, string baseName);

        string GenerateUniqueScriptKeyName(IEnumerable<ScriptKey> keys, string baseName);
    }
}
