/*
 * Moves a project entity within its own container and then saves the project. The generic base
 * does the work, and each concrete subclass only fixes the entity type: pages, reports, scripts,
 * fields, linked reports, script arguments or script keys. The move direction arrives as the
 * command parameter. Both CanExecute and Execute hand the decision to the container, so a UI can
 * disable the command whenever the container refuses that move.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Extensions;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public abstract class MoveProjectEntityCommand<TModel> : BaseProjectCommand
      where TModel : ProjectEntity<TModel>
   {
      public MoveProjectEntityCommand(TModel model)
      {
         _model = model;
      }

      public override void Execute(object parameter)
      {
         // Any parameter that is not a MoveOperation, including null, makes this a no-op and
         // nothing is saved.
         if (parameter is Domain.Projects.Enums.MoveOperation operation) {
            _model.Container.Move(_model, operation);
            ProjectManager.Save();
         }
      }

      public override bool CanExecute(object parameter)
      {
         if (parameter is Domain.Projects.Enums.MoveOperation operation) {
            return _model.Container.CanMove(_model, operation);
         }
         return false;
      }

      /// <summary>
      /// Set once by the constructor; both methods read its Container, so it must not be null when
      /// they run.
      /// </summary>
      protected TModel _model = null;
   }

   public class MovePageCommand : MoveProjectEntityCommand<Page>
   {
      public MovePageCommand(Page model) : base(model)
      {
      }
   }

   public class MoveReportCommand : MoveProjectEntityCommand<Report>
   {
      public MoveReportCommand(Report model) : base(model)
      {
      }
   }

   public class MoveScriptCommand : MoveProjectEntityCommand<Script>
   {
      public MoveScriptCommand(Script model) : base(model)
      {
      }
   }

   public class MoveFieldCommand : MoveProjectEntityCommand<Field>
   {
      public MoveFieldCommand(Field model) : base(model)
      {
      }
   }

   public class MoveLinkedReportCommand : MoveProjectEntityCommand<LinkedReport>
   {
      public MoveLinkedReportCommand(LinkedReport model) : base(model)
      {
      }
   }

   public class MoveScriptArgumentCommand : MoveProjectEntityCommand<ScriptArgument>
   {
      public MoveScriptArgumentCommand(ScriptArgument model) : base(model)
      {
      }
   }

   public class MoveScriptKeyCommand : MoveProjectEntityCommand<ScriptKey>
   {
      public MoveScriptKeyCommand(ScriptKey model) : base(model)
      {
      }
   }
}
