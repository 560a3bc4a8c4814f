/*
 * Top-level view model for the scripts pane. It keeps ScriptFolders in step with
 * ProjectContainer.ScriptFolders and maps the shared ProjectState selection onto a
 * ScriptViewModel. It loads once in the constructor and again on every ProjectLoaded, and it
 * unloads on ProjectLoading. This way the container and selection handlers belong to one project
 * at a time. The selection is stored as a model in ProjectState, and the getter looks up the
 * matching view model across all folders.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using System.Windows.Threading;
using System.Linq;

using ICSharpCode.AvalonEdit.Document;

using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Extensions;

namespace SportsDataInterface.Presentation.Common.ViewModels.Scripts
{
   public class ScriptsViewModel : ProjectViewModel
   {
      private ICommand _addScriptFolderCommand = null;

      #region Properties
      public ViewModelCollection<ScriptFolderViewModel> ScriptFolders { get; } = new ViewModelCollection<ScriptFolderViewModel>();
      #endregion

      public ScriptsViewModel()
      {
         // Subscribed before the first load so that later project switches unload and reload this
         // view model.
         ProjectManager.ProjectLoading += ProjectManager_ProjectLoading;
         ProjectManager.ProjectLoaded += ProjectManager_ProjectLoaded;

         LoadProject();
      }

      private void ProjectManager_ProjectLoaded(object sender, EventArgs e)
      {
         LoadProject();
      }
      private void ProjectManager_ProjectLoading(object sender, EventArgs e)
      {
         UnloadProject();
      }
      private void ProjectState_SelectedScriptChanged(object sender, EventArgs e)
      {
         // Both properties derive from ProjectState, so one event refreshes both.
         NotifyPropertyChanged(nameof(SelectedScript), nameof(HasSelectedScript));
      }
      private void ScriptFolders_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         SyncScriptFolders();
      }
      private void SyncScriptFolders()
      {
         // Synchronize the view-model collection
         ScriptFolders.Sync(ProjectContainer.ScriptFolders,
                             x => new ScriptFolderViewModel(x));
      }

      private ScriptViewModel GetSelectedScriptViewModel()
      {
         if (!ProjectState.HasSelectedScript)
            return null;

         // Linear search over every script of every folder. It returns null when no loaded view
         // model wraps the selected model.
         return this.ScriptFolders.SelectMany(x => x.Scripts)
                                  .FirstOrDefault(x => x.Model == ProjectState.SelectedScript);
      }

      public ScriptViewModel SelectedScript
      {
         get
         {
            return GetSelectedScriptViewModel();
         }
         set
         {
            // A null value clears the selection through the null-conditional access.
            ProjectState.SelectedScript = value?.Model;
         }
      }
      /// <summary>
      /// A new RelayCommand is built on each read. A parameter that is not a ScriptViewModel
      /// becomes null through as, which clears the selection.
      /// </summary>
      public Commands.RelayCommand SelectScriptCommand => new Commands.RelayCommand(o => SelectedScript = o as ScriptViewModel);
      public bool HasSelectedScript
      {
         get
         {
            return ProjectState.HasSelectedScript;
         }
      }

      private void LoadProject()
      {
         // Rebuilt per project because the command binds to that project's ScriptFolders
         // collection. The setter raises a change only when the instance differs.
         AddScriptFolderCommand = new AddScriptFolderCommand(ProjectContainer.ScriptFolders);

         ProjectContainer.ScriptFolders.CollectionChanged += ScriptFolders_CollectionChanged;

         ProjectState.SelectedScriptChanged += ProjectState_SelectedScriptChanged;

         SyncScriptFolders();
      }
      private void UnloadProject()
      {
         // Set to null so bound controls have no add command between ProjectLoading and
         // ProjectLoaded.
         AddScriptFolderCommand = null;

         ProjectContainer.ScriptFolders.CollectionChanged -= ScriptFolders_CollectionChanged;

         ProjectState.SelectedScriptChanged -= ProjectState_SelectedScriptChanged;

         ScriptFolders.Clear();
      }

      /// <summary>
      /// Unsubscribes from ProjectManager events, the container and state.
      /// </summary>
      protected override void PerformRelease()
      {
         ProjectManager.ProjectLoading -= ProjectManager_ProjectLoading;
         ProjectManager.ProjectLoaded -= ProjectManager_ProjectLoaded;
         // Also drops the container and selection handlers of a project still loaded at release.
         // Removing a handler that is not attached is a no-op for C# events.
         ProjectContainer.ScriptFolders.CollectionChanged -= ScriptFolders_CollectionChanged;

         ProjectState.SelectedScriptChanged -= ProjectState_SelectedScriptChanged;

         ScriptFolders.Clear();

         base.PerformRelease();
      }

      #region ICommand Interface
      public ICommand AddScriptFolderCommand
      {
         get
         {
            return _addScriptFolderCommand;
         }
         private set
         {
            if (_addScriptFolderCommand != value)
            {
               _addScriptFolderCommand = value;

               NotifyPropertyChanged(nameof(AddScriptFolderCommand));
            }
         }
      }
      public ICommand DragAndDropCommand
      {
         get
         {
            // A new command instance is created on every read.
            return new ScriptsDragAndDropCommand();
         }
      }
      #endregion
   }
}
