/*
 * Wraps a ScriptKey for the script tree and exposes its drag state, a tooltip, and remove,
 * duplicate and move commands. All three commands are built once in the constructor from the
 * model. The class subscribes to no events, so it needs no release override.
 */
using System.ComponentModel;
using System.Windows.Input;

using ICSharpCode.AvalonEdit.Document;

using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Interaction;

namespace SportsDataInterface.Presentation.Common.ViewModels.Scripts
{
   public class ScriptKeyViewModel : ProjectEntityViewModel<ScriptKey>, IDraggable
   {
      private bool _isDragging = false;

      public ScriptKeyViewModel(ScriptKey model) : base(model)
      {
         RemoveScriptKeyCommand = new RemoveScriptKeyCommand(model);
         // Duplicate adds to this key's own container. Its factory builds a fresh ScriptKey from
         // this model each time the command runs.
         DuplicateScriptKeyCommand = new AddScriptKeyCommand(model.Container, () => new ScriptKey(model));
         MoveScriptKeyCommand = new MoveScriptKeyCommand(model);
      }

      public bool IsDragging
      {
         get
         {
            return _isDragging;
         }
         set
         {
            // A notification is raised only when the drag state actually changes.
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
            return "Script Key: " + this.Model.Name;
         }
      }
      public ICommand RemoveScriptKeyCommand { get; }
      public ICommand DuplicateScriptKeyCommand { get; }
      public ICommand MoveScriptKeyCommand { get; }
   }
}
