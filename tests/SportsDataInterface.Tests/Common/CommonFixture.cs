/*
 * Supplies the shared test doubles and a base class for the "Common" test collection. It has a
 * reflection helper that drops a roster from the RosterManager singleton, an update service that
 * copies roster files from a local folder, an in-memory project manager that counts saves, and a
 * dialog service that answers from preset values and records every message. CommonTestBase's
 * constructor registers these, with a project state view model, dialog, configuration and
 * request-page services, into the process-wide DependencyManager each time a test class is built.
 * AddPageFolder then fills the in-memory project with pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Presentation.Common.Dialogs;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside other collections, because
    /// CommonTestBase registers instances in the process-wide DependencyManager that other tests
    /// would also resolve.
    /// </summary>
    [CollectionDefinition("Common", DisableParallelization = true)]
    public class CommonCollection { }

    /// <summary>
    /// A roster stays loaded for the whole process once RosterManager has it, and UseRoster then loads no other under
    /// that name (the manager offers no unload): a group that loads a roster drops one kept from another group first.
    /// </summary>
    public static class Rosters
    {
        /// <summary>
        /// Reaches the private instance dictionary _rosters on RosterManager.Instance and removes
        /// the entry by name; IDictionary.Remove does nothing when the key is absent, but a renamed
        /// field makes GetField return null and this line throw.
        /// </summary>
        public static void Drop(string name) =>
            ((IDictionary)typeof(RosterManager).GetField("_rosters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RosterManager.Instance)).Remove(name);
    }

    /// <summary>Stands for the roster download: copies srdi-roster-&lt;name&gt;.xml from a test data folder.</summary>
    public class RosterFiles : IUpdateService
    {
        /// <summary>
        /// Folder that holds the roster files to copy from.
        /// </summary>
        private readonly string _directory;

        public RosterFiles(string directory) => _directory = directory;

        public Task UpdateLocalFileAsync(string remotePath, string localPath)
        {
            // Only the file name of remotePath is kept, so any remote folder maps into _directory;
            // overwrite is true so a later copy replaces a file left by an earlier test.
            File.Copy(Path.Combine(_directory, Path.GetFileName(remotePath)), localPath, true);
            // The copy has already finished synchronously, so an already completed task is
            // returned.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// An in-memory project manager: the project stays in memory and saves are counted.
    /// </summary>
    public class MemoryProjectManager : IProjectManager
    {
        public IProjectContainer ProjectContainer { get; } = new ProjectContainer();
        /// <summary>
        /// Both events have empty accessors: handlers are discarded and never raised.
        /// </summary>
        public event EventHandler ProjectLoading { add { } remove { } }
        public event EventHandler ProjectLoaded { add { } remove { } }
        public string ProjectLocation => string.Empty;
        /// <summary>
        /// Counts calls to both Save overloads; SaveAs and Load leave it unchanged.
        /// </summary>
        public int Saves { get; private set; }
        public void Load() { }
        public void Load(string path) { }
        public void Save() => Saves++;
        public void Save(bool deferred) => Saves++;
        public void SaveAs() { }
        public string GenerateProjectEntityId() => Guid.NewGuid().ToString();
        /// <summary>
        /// Script names are gathered across every script folder, so a name used in any folder
        /// counts as taken.
        /// </summary>
        public string GenerateUniqueScriptName(string baseName) => Unique(ProjectContainer.ScriptFolders.SelectMany(x => x.Scripts).Select(x => x.Name), baseName);
        public string GenerateUniqueScriptArgumentName(IEnumerable<ScriptArgument> arguments, string baseName) => Unique(arguments.Select(x => x.Name), baseName);
        public string GenerateUniqueScriptKeyName(IEnumerable<ScriptKey> keys, string baseName) => Unique(keys.Select(x => x.Name), baseName);

        /// <summary>
        /// Keeps baseName if unused, else appends 2, 3, and so on: with "helper" and "helper2"
        /// taken, "helper" gives "helper3"; names is re-enumerated on each loop test.
        /// </summary>
        private static string Unique(IEnumerable<string> names, string baseName)
        {
            string name = baseName;
            for (int i = 2; names.Contains(name); i++)
                name = baseName + i;
            return name;
        }
    }

    /// <summary>
    /// Answers every confirmation with Answer and keeps the messages it was shown; the file dialogs give the file
    /// names set here (none: cancelled).
    /// </summary>
    public class AnsweringDialogService : IApplicationDialogService
    {
        /// <summary>
        /// Defaults to true, so confirmations are accepted unless a test sets this to false.
        /// </summary>
        public bool Answer { get; set; } = true;
        public string OpenFileName { get; set; }
        public string SaveFileName { get; set; }
        public List<string> Messages { get; } = new List<string>();
        public bool ConfirmOkCancel(string message, string caption) { Messages.Add(message); return Answer; }
        public bool ConfirmYesNo(string message, string caption) { Messages.Add(message); return Answer; }
        /// <summary>
        /// Answer converts to a non-null bool?, so this double never reports a cancel.
        /// </summary>
        public bool? ConfirmYesNoCancel(string message, string caption) { Messages.Add(message); return Answer; }
        public void Alert(string message, string caption, bool isError = false) => Messages.Add(message);
        /// <summary>
        /// The ref argument is overwritten even with null; a null OpenFileName returns false, which
        /// the callers see as a cancelled dialog.
        /// </summary>
        public bool OpenFile(ref string fileName, string initialDirectory, string title, string extension, string filter) => (fileName = OpenFileName) != null;
        /// <summary>
        /// Same as OpenFile, but takes its name from SaveFileName.
        /// </summary>
        public bool SaveFile(ref string fileName, string initialDirectory, string title, string extension, string filter) => (fileName = SaveFileName) != null;
    }

    /// <summary>
    /// Registers what the commands resolve, as App does: project manager, project state, the
    /// project dialog service and the application dialog service.
    /// </summary>
    public abstract class CommonTestBase
    {
        protected readonly MemoryProjectManager Manager = new MemoryProjectManager();
        protected readonly AnsweringDialogService Dialogs = new AnsweringDialogService();
        protected readonly IProjectStateViewModel State;

        /// <summary>
        /// xUnit builds one test class instance per test, so each test registers its own manager,
        /// dialogs and state.
        /// </summary>
        protected CommonTestBase()
        {
            // Installs a plain SynchronizationContext as the UI context, since tests run without a
            // UI thread.
            UiThreadManager.Init(new SynchronizationContext());
            DependencyManager.Instance.RegisterInstance<IApplicationDialogService>(Dialogs);
            DependencyManager.Instance.RegisterInstance<IProjectManager>(Manager);
            State = new ProjectStateViewModel();
            DependencyManager.Instance.RegisterInstance<IProjectStateViewModel>(State);
            DependencyManager.Instance.RegisterInstance<IProjectDialogService>(new ProjectDialogService());
            var configuration = new ConfigurationContainer();
            configuration.AddSettingsManager<GlobalSettingsManager>();
            DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configuration);
            DependencyManager.Instance.RegisterInstance<IRequestPageProcessor>(new RequestPageProcessor());
        }

        /// <summary>
        /// Adds one folder named "Folder" with a page per given name, in order, each with a fresh
        /// GUID id; with no names the folder is added empty.
        /// </summary>
        protected PageFolder AddPageFolder(params string[] pageNames)
        {
            var folder = new PageFolder { Name = "Folder", Id = Manager.GenerateProjectEntityId() };
            foreach (var name in pageNames)
                folder.Pages.Add(new Page { Name = name, Id = Manager.GenerateProjectEntityId() });
            Manager.ProjectContainer.PageFolders.Add(folder);
            return folder;
        }
    }
}
