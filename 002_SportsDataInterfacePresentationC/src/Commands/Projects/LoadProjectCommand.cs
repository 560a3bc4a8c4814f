/*
 * Loads a project through the project manager; the parameter is ignored.
 */
namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   public class LoadProjectCommand : BaseProjectCommand
   {
      public override void Execute(object parameter)
      {
         ProjectManager.Load();
      }
   }
}
