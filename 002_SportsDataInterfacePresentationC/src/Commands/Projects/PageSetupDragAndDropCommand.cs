/*
 * Drag-and-drop command for the page setup tree. It gives the shared drag-and-drop base the
 * page-specific pieces: how to copy page folders, pages and fields, which list holds an entity's
 * children, and how to keep the selected page selected. BeginDrop notes whether the dragged page
 * is the selected one before the base drop runs, and EndDrop applies that selection again after
 * the base finishes.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public class PageSetupDragAndDropCommand : BaseDragAndDropCommand
   {
      protected override void BeginDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         // Reset on every drop so a flag left by an earlier drop cannot trigger a restore.
         _restoreSelectedPage = false;
         _selectedPage = null;
         Page page = source as Page;
         if (page != null && page == ProjectState.SelectedPage) {
            _restoreSelectedPage = true;
            _selectedPage = page;
         }
         base.BeginDrop(source, destination, mode, location);
      }

      protected override void EndDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         base.EndDrop(source, destination, mode, location);
         if (_restoreSelectedPage) {
            // Clearing first makes the next assignment a change from null rather than a same-value
            // assignment.
            ProjectState.SelectedPage = null;
            ProjectState.SelectedPage = _selectedPage;
         }
      }

      protected override IProjectEntity CloneEntity(IProjectEntity entity)
      {
         PageFolder pageFolder = entity as PageFolder;
         if (pageFolder != null) {
            return new PageFolder(pageFolder);
         }
         Page page = entity as Page;
         if (page != null) {
            return new Page(page);
         }
         Field field = entity as Field;
         if (field != null) {
            return new Field(field);
         }
         return null;
      }

      protected override IList GetChildContainer(IProjectEntity entity)
      {
         PageFolder pageFolder = entity as PageFolder;
         if (pageFolder != null) {
            return pageFolder.Pages;
         }
         Page page = entity as Page;
         if (page != null) {
            return page.Fields;
         }
         // Folders hold pages and pages hold fields; any other entity reports no child list.
         return null;
      }

      private bool _restoreSelectedPage    = false;
      private Page _selectedPage           = null;
   }
}
