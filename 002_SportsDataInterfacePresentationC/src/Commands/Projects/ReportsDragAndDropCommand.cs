/*
 * Drag-and-drop command for the reports tree. It tells the shared base how to copy report folders
 * and reports, names a report folder's Reports list as the place its children live, and keeps the
 * selected report selected across a drop. BeginDrop records whether the dragged report is the
 * selected one before the base drop, and EndDrop applies it again afterwards.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public class ReportsDragAndDropCommand : BaseDragAndDropCommand
   {
      protected override void BeginDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         _restoreSelectedReport = false;
         _selectedReport = null;
         Report report = source as Report;
         if (report != null && report == ProjectState.SelectedReport) {
            _restoreSelectedReport = true;
            _selectedReport = report;
         }
         base.BeginDrop(source, destination, mode, location);
      }

      protected override void EndDrop(IProjectEntity source, IProjectEntity destination, Interaction.DragAndDropMode mode, Interaction.DragAndDropLocation location)
      {
         base.EndDrop(source, destination, mode, location);
         if (_restoreSelectedReport) {
            // Setting null first makes restoring the same report a real change of value rather
            // than a same-value assignment.
            ProjectState.SelectedReport = null;
            ProjectState.SelectedReport = _selectedReport;
         }
      }

      protected override IProjectEntity CloneEntity(IProjectEntity entity)
      {
         ReportFolder reportFolder = entity as ReportFolder;
         if (reportFolder != null) {
            return new ReportFolder(reportFolder);
         }
         Report report = entity as Report;
         if (report != null) {
            return new Report(report);
         }
         // Only folders and reports are copied; other entity types yield null.
         return null;
      }

      protected override IList GetChildContainer(IProjectEntity entity)
      {
         ReportFolder reportFolder = entity as ReportFolder;
         if (reportFolder != null) {
            return reportFolder.Reports;
         }
         return null;
      }

      private bool _restoreSelectedReport    = false;
      private Report _selectedReport         = null;
   }
}
