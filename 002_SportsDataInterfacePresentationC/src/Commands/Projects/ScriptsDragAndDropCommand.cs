/*
 * Drag-and-drop command for the scripts tree, giving the shared base its script-specific copy
 * rules, child lists and selection handling. Script folders and scripts are copied as they are,
 * while script arguments and script keys get a new name made unique within the original's
 * container. If the dragged script is the selected one, BeginDrop records it before the base drop
 * and EndDrop selects it again afterwards.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public class ScriptsDragAndDropCommand : BaseDragAndDropCommand
   {
      protected override void BeginDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         // Reset on every drop so the state from a previous drop is not reused.
         _restoreSelectedScript = false;
         _selectedScript = null;
         Script script = source as Script;
         if (script != null && script == ProjectState.SelectedScript) {
            _restoreSelectedScript = true;
            _selectedScript = script;
         }
         base.BeginDrop(source, destination, mode, location);
      }

      protected override void EndDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         base.EndDrop(source, destination, mode, location);
         if (_restoreSelectedScript) {
            ProjectState.SelectedScript = null;
            ProjectState.SelectedScript = _selectedScript;
         }
      }

      protected override IProjectEntity CloneEntity(IProjectEntity entity)
      {
         ScriptFolder scriptFolder = entity as ScriptFolder;
         if (scriptFolder != null) {
            return new ScriptFolder(scriptFolder);
         }
         Script script = entity as Script;
         if (script != null) {
            return new Script(script);
         }
         ScriptArgument scriptArgument = entity as ScriptArgument;
         if (scriptArgument != null) {
            // The name is generated against the source's container, so a copy placed beside the
            // original does not repeat a sibling's name. The initializer then overwrites the name
            // set by the copy constructor.
            string name = ProjectManager.GenerateUniqueScriptArgumentName(scriptArgument.Container, scriptArgument.Name);
            return new ScriptArgument(scriptArgument) { Name = name };
         }
         ScriptKey scriptKey = entity as ScriptKey;
         if (scriptKey != null) {
            string name = ProjectManager.GenerateUniqueScriptKeyName(scriptKey.Container, scriptKey.Name);
            return new ScriptKey(scriptKey) { Name = name };
         }
         return null;
      }

      protected override IList GetChildContainer(IProjectEntity entity)
      {
         ScriptFolder scriptFolder = entity as ScriptFolder;
         if (scriptFolder != null) {
            return scriptFolder.Scripts;
         }
         // Only script folders report a child list; scripts, arguments and keys yield null here.
         return null;
      }

      private bool _restoreSelectedScript  = false;
      private Script _selectedScript       = null;
   }
}
