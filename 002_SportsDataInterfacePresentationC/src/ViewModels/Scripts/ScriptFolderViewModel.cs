/*
 * Wraps a ScriptFolder model for the script tree and keeps its Scripts collection of
 * ScriptViewModel in step with the model's script list. The constructor builds the add and remove
 * commands against the model. It then subscribes to the model list's CollectionChanged and runs
 * one sync, so later changes re-run the sync. Name edits made through the name editor reach the
 * view only as a Name change notification, because Name reads straight from the model.
 * PerformRelease undoes both subscriptions and clears Scripts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using ICSharpCode.AvalonEdit.Document;

using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.Extensions;

namespace SportsDataInterface.Presentation.Common.ViewModels.Scripts
{
   public class ScriptFolderViewModel : ProjectEntityViewModel<ScriptFolder>, IFolder, IDraggable
   {
      private ProjectEntityNameEditor _nameEditor;

      private bool _isCollapsed = false;
      private bool _isDragging = false;

      public ViewModelCollection<ScriptViewModel> Scripts { get; } = new ViewModelCollection<ScriptViewModel>();

      public ScriptFolderViewModel(ScriptFolder model) : base(model)
      {
         // Both add commands target the same model script list and differ only in the ScriptType
         // of the script they create.
         AddCustomFieldCommand = new AddScriptCommand(model.Scripts, ScriptType.CustomField);
         AddHelperCommand = new AddScriptCommand(model.Scripts, ScriptType.Helper);
         RemoveScriptFolderCommand = new RemoveScriptFolderCommand(model);

         // The handler is attached before the first sync, so any later add or remove on the model
         // list re-syncs Scripts.
         Model.Scripts.CollectionChanged += Scripts_CollectionChanged;

         // The first sync fills Scripts with view models for scripts the folder already contains.
         SyncScripts();

         _nameEditor = new ProjectEntityNameEditor(model);
         _nameEditor.Updated += _nameEditor_Updated;
      }
      private void _nameEditor_Updated(object sender, EventArgs e)
      {
         // Name has no backing field and reads Model.Name, so a notification is all the view needs
         // to pick up the new name.
         NotifyPropertyChanged(nameof(Name));
      }
      private void Scripts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         SyncScripts();
      }
      /// <summary>
      /// Delegates matching to the Sync extension, which is given a factory that wraps a model
      /// script in a new ScriptViewModel.
      /// </summary>
      private void SyncScripts()
      {
         // Synchronize the view-model collection
         Scripts.Sync(Model.Scripts,
                      x => new ScriptViewModel(x));
      }
      public bool IsCollapsed
      {
         get
         {
            return _isCollapsed;
         }
         set
         {
            // The guard raises IsCollapsed only on a real change, so setting the same value again
            // stays silent.
            if (_isCollapsed != value)
            {
               _isCollapsed = value;

               NotifyPropertyChanged(nameof(IsCollapsed));
            }
         }
      }

      protected override void PerformRelease()
      {
         _nameEditor.Updated -= _nameEditor_Updated;

         Model.Scripts.CollectionChanged -= Scripts_CollectionChanged;

         // Scripts is cleared only after the model handler is removed, so no sync can refill it
         // during release.
         Scripts.Clear();

         base.PerformRelease();
      }

      public bool IsDragging
      {
         get
         {
            return _isDragging;
         }
         set
         {
            if (_isDragging != value)
            {
               _isDragging = value;

               NotifyPropertyChanged(nameof(IsDragging));
            }
         }
      }
      public string ToolTip
      {
         get
         {
            return "Script Folder: " + this.Model.Name;
         }
      }
      /// <summary>
      /// Hands out Scripts itself through IFolder; this works because ScriptViewModel implements
      /// IFolderItem.
      /// </summary>
      public IEnumerable<IFolderItem> Items
      {
         get { return this.Scripts; }
      }

      public string Name
      {
         get
         {
            return Model.Name;
         }
      }
      public IFolderEditor NameEditor
      {
         get
         {
            return _nameEditor;
         }
      }

      public ICommand AddCustomFieldCommand { get; }
      public ICommand AddHelperCommand { get; }
      public ICommand RemoveScriptFolderCommand { get; }
   }
}
