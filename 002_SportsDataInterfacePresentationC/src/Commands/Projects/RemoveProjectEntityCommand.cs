/*
 * Removes project entities after asking the user to confirm, then restores project consistency and
 * saves. The generic base first asks for a confirmation that lists dependent objects, falls back
 * to a plain OK/Cancel prompt, and its Execute removes the model from its container. Subclasses
 * for pages, reports, scripts and their folders confirm first and clear any selection that would
 * point at the removed item, then call the base. The remaining subclasses only fix the entity type
 * and use the base Execute, so they remove without a prompt.
 */
using SportsDataInterface.Domain.Projects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public abstract class RemoveProjectEntityCommand<TModel> : BaseProjectCommand
      where TModel : ProjectEntity<TModel>
   {
      public RemoveProjectEntityCommand(TModel model)
      {
         Model = model;
      }

      /// <summary>
      /// Returns null when no project dialog service is available, which tells ConfirmRemoval to
      /// fall back. Otherwise it returns whatever the consistency warning dialog returns, after
      /// listing the objects that depend on Model.
      /// </summary>
      protected bool? ConfirmDependencies(string entityType)
      {
         if (ProjectDialogService != null) {
            var dependencies = ProjectConsistencyHelper.GetDependencies(ProjectContainer, Model);
            string warning = $"The following objects are linked to this {entityType} and may no longer work if this {entityType} is removed.";
            string action = $"Remove {entityType}";
            return ProjectDialogService.ConfirmProjectConsistencyWarning(warning, action, dependencies);
         }
         return null;
      }

      /// <summary>
      /// Decisions are checked in order. An answer from the dependency dialog wins. With no answer,
      /// an OK/Cancel prompt decides if an application dialog service exists. With neither service,
      /// removal is allowed, so this returns false only when a dialog declines.
      /// </summary>
      protected bool ConfirmRemoval(string entityType)
      {
         var result = ConfirmDependencies(entityType);
         if (result.HasValue) {
            return result.Value;
         } else {
            if (ApplicationDialogService != null) {
               string warning = $"Confirm {entityType} removal?  This action cannot be undone.";
               string action = $"Remove {entityType}";
               if (!ApplicationDialogService.ConfirmOkCancel(warning, action)) {
                  return false;
               }
            }
         }
         return true;
      }

      public override void Execute(object parameter)
      {
         // Order matters: the entity leaves its container first, then consistency is checked
         // against the container without it, and only then is the result saved.
         Model.Container.Remove(Model);
         ProjectConsistencyHelper.EnsureConsistency(ProjectContainer);
         ProjectManager.Save();
      }

      protected TModel Model = null;
   }

   public class RemovePageCommand : RemoveProjectEntityCommand<Page>
   {
      public RemovePageCommand(Page model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         if (!ConfirmRemoval("Page")) {
            return;
         }
         // The selection is cleared before the removal, so the state never keeps the removed page
         // as selected.
         if (ProjectState.HasSelectedPage && ProjectState.SelectedPage == Model) {
            ProjectState.SelectedPage = null;
         }
         base.Execute(parameter);
      }
   }

   public class RemoveReportCommand : RemoveProjectEntityCommand<Report>
   {
      public RemoveReportCommand(Report model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         if (!ConfirmRemoval("Report")) {
            return;
         }
         if (ProjectState.HasSelectedReport && ProjectState.SelectedReport == Model) {
            ProjectState.SelectedReport = null;
         }
         base.Execute(parameter);
      }
   }

   public class RemoveScriptCommand : RemoveProjectEntityCommand<Script>
   {
      public RemoveScriptCommand(Script model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         // Returning here leaves the project untouched when the user declines.
         if (!ConfirmRemoval("Script")) {
            return;
         }
         if (ProjectState.HasSelectedScript && ProjectState.SelectedScript == Model) {
            ProjectState.SelectedScript = null;
         }
         base.Execute(parameter);
      }
   }

   public class RemovePageFolderCommand : RemoveProjectEntityCommand<PageFolder>
   {
      public RemovePageFolderCommand(PageFolder model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         if (!ConfirmRemoval("Page Folder")) {
            return;
         }
         // Only pages held directly in this folder's Pages list are checked.
         if (ProjectState.HasSelectedPage && Model.Pages.Contains(ProjectState.SelectedPage)) {
            ProjectState.SelectedPage = null;
         }
         base.Execute(parameter);
      }
   }

   public class RemoveReportFolderCommand : RemoveProjectEntityCommand<ReportFolder>
   {
      public RemoveReportFolderCommand(ReportFolder model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         if (!ConfirmRemoval("Report Folder")) {
            return;
         }
         if (ProjectState.HasSelectedReport && Model.Reports.Contains(ProjectState.SelectedReport)) {
            ProjectState.SelectedReport = null;
         }
         base.Execute(parameter);
      }
   }

   public class RemoveScriptFolderCommand : RemoveProjectEntityCommand<ScriptFolder>
   {
      public RemoveScriptFolderCommand(ScriptFolder model) : base(model)
      {}

      public override void Execute(object parameter)
      {
         if (!ConfirmRemoval("Script Folder")) {
            return;
         }
         if (ProjectState.HasSelectedScript && Model.Scripts.Contains(ProjectState.SelectedScript)) {
            ProjectState.SelectedScript = null;
         }
         base.Execute(parameter);
      }
   }

	/// <summary>
	/// No Execute override: removal happens without a confirmation prompt and without touching any
	/// selection.
	/// </summary>
	public class RemoveFieldCommand : RemoveProjectEntityCommand<Field>
	{
		public RemoveFieldCommand(Field model) : base(model)
		{}
	}

	public class RemoveLinkedReportCommand : RemoveProjectEntityCommand<LinkedReport>
	{
		public RemoveLinkedReportCommand(LinkedReport model) : base(model)
		{}
	}

	public class RemoveScriptArgumentCommand : RemoveProjectEntityCommand<ScriptArgument>
	{
		public RemoveScriptArgumentCommand(ScriptArgument model) : base(model)
		{}
	}

	public class RemoveScriptKeyCommand : RemoveProjectEntityCommand<ScriptKey>
	{
		public RemoveScriptKeyCommand(ScriptKey model) : base(model)
		{}
	}

	public class RemoveUserElementCommand : RemoveProjectEntityCommand<UserElement>
	{
		public RemoveUserElementCommand(UserElement model) : base(model)
		{}
	}
}
