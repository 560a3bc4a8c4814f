/*
 * Wraps a Script model for editing. It mirrors the script's code into an AvalonEdit TextDocument
 * and its arguments and keys into child view-model collections. Code flows both ways: editor edits
 * write to Model.Code, and Code change notifications from the model write back to the document.
 * Each direction compares the text first, so an update does not bounce back. Model collection
 * changes re-sync the matching child collection and raise its Has flag. IsSelected is computed
 * from the shared ProjectState and refreshed on its selection event. The constructor attaches five
 * handlers, and PerformRelease removes all five.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using ICSharpCode.AvalonEdit.Document;

using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.Extensions;

namespace SportsDataInterface.Presentation.Common.ViewModels.Scripts
{
   public class ScriptViewModel : ProjectEntityViewModel<Script>, IFolderItem, IDraggable
   {
      private bool _isDragging = false;

      public ViewModelCollection<ScriptArgumentViewModel> ScriptArguments { get; } = new ViewModelCollection<ScriptArgumentViewModel>();
      public ViewModelCollection<ScriptKeyViewModel> ScriptKeys { get; } = new ViewModelCollection<ScriptKeyViewModel>();
      public TextDocument Code { get; } = new TextDocument();

      public ScriptViewModel(Script model) : base(model)
      {
         AddScriptArgumentCommand = new AddScriptArgumentCommand(model.ScriptArguments);
         AddScriptKeyCommand = new AddScriptKeyCommand(model.ScriptKeys);
         RemoveScriptCommand = new RemoveScriptCommand(model);
         // Duplicate adds to the script's container, with a factory that copies this model into a
         // new Script on each run.
         DuplicateScriptCommand = new AddScriptCommand(model.Container, () => new Script(model));
         MoveScriptCommand = new MoveScriptCommand(model);

         ProjectState.SelectedScriptChanged += ProjectState_SelectedScriptChanged;

         Model.PropertyChanged += Model_PropertyChanged;

         Model.ScriptArguments.CollectionChanged += ScriptArguments_CollectionChanged;
         Model.ScriptKeys.CollectionChanged += ScriptKeys_CollectionChanged;

         // The document is seeded before TextChanged is attached, so loading the model's code does
         // not write back to the model.
         Code.Text = Model.Code;

         Code.TextChanged += Code_TextChanged;

         SyncScriptArguments();
         SyncScriptKeys();
      }
      private void Code_TextChanged(object sender, EventArgs e)
      {
         // Skips the write when the texts already match, for example right after
         // Model_PropertyChanged copied the model's code into the document.
         if (Model.Code != Code.Text)
            Model.Code = Code.Text;
      }
      private void ProjectState_SelectedScriptChanged(object sender, EventArgs e)
      {
         NotifyPropertyChanged(nameof(IsSelected));
      }
      private void ScriptKeys_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         SyncScriptKeys();
      }
      private void ScriptArguments_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         SyncScriptArguments();
      }

      private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         switch (e.PropertyName)
         {
            // Name reads from the model, so only a notification is needed.
            case nameof(Script.Name):
               this.NotifyPropertyChanged(nameof(Name));
               break;

            case nameof(Script.Code):
               // Copies the model's code only when it differs, which stops the echo of an edit
               // that Code_TextChanged just pushed into the model.
               if (Code.Text != Model.Code)
                  Code.Text = Model.Code;
               break;
         }
      }

      private void SyncScriptArguments()
      {
         ScriptArguments.Sync(Model.ScriptArguments,
                              x => new ScriptArgumentViewModel(x));

         // Raised after every sync because the count may have crossed zero; the same holds for
         // keys below.
         this.NotifyPropertyChanged(nameof(this.HasScriptArguments));
      }
      private void SyncScriptKeys()
      {
         ScriptKeys.Sync(Model.ScriptKeys,
                         x => new ScriptKeyViewModel(x));

         this.NotifyPropertyChanged(nameof(this.HasScriptKeys));
      }

      public bool HasScriptArguments
      {
         get
         {
            return this.ScriptArguments.Count > 0;
         }
      }
      public bool HasScriptKeys
      {
         get
         {
            return this.ScriptKeys.Count > 0;
         }
      }
      public bool IsHelper
      {
         get
         {
            // Helper is one of the ScriptType values that AddScriptCommand can create.
            return this.Model.Type == ScriptType.Helper;
         }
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
            return "Script: " + this.Model.Name;
         }
      }
      protected override void PerformRelease()
      {
         ProjectState.SelectedScriptChanged -= ProjectState_SelectedScriptChanged;

         Code.TextChanged -= Code_TextChanged;

         Model.PropertyChanged -= Model_PropertyChanged;

         Model.ScriptArguments.CollectionChanged -= ScriptArguments_CollectionChanged;
         Model.ScriptKeys.CollectionChanged -= ScriptKeys_CollectionChanged;

         // The children are cleared only after the model handlers are removed, so a late
         // collection event cannot refill them.
         this.ScriptArguments.Clear();
         this.ScriptKeys.Clear();

         base.PerformRelease();
      }

      public string Name
      {
         get
         {
            return Model.Name;
         }
      }
      public bool IsSelected
      {
         get
         {
            // True only when a selection exists and it is this view model's model. The view is
            // refreshed on SelectedScriptChanged.
            return ProjectState.HasSelectedScript &&
                   ProjectState.SelectedScript == this.Model;
         }
      }

      public ICommand AddScriptArgumentCommand { get; }
      public ICommand AddScriptKeyCommand { get; }
      public ICommand RemoveScriptCommand { get; }
      public ICommand DuplicateScriptCommand { get; }
      public ICommand MoveScriptCommand { get; }
   }
}
