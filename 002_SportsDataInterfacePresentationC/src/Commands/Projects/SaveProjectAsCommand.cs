namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
   /// <summary>
   /// Choosing the target and writing it are left to the project manager.
   /// </summary>
   public class SaveProjectAsCommand : BaseProjectCommand
   {
      public override void Execute(object parameter)
      {
         ProjectManager.SaveAs();
      }
   }
}
