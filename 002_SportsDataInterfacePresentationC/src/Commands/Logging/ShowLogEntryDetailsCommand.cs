/*
 * Opens a modal details window for a single log entry, which is captured when the command is
 * built.
 */
using SportsDataInterface.Presentation.Common.ViewModels.Logging;
using SportsDataInterface.Presentation.Common.Views.Logging;

namespace SportsDataInterface.Presentation.Common.Commands.Logging
{
   public class ShowLogEntryDetailsCommand : BaseCommand
   {
      public ShowLogEntryDetailsCommand(Domain.Managers.LogEntry entry)
      {
         Entry = entry;
      }

      /// <summary>
      /// Read-only, so a given command always shows the same entry whatever parameter Execute
      /// receives.
      /// </summary>
      public Domain.Managers.LogEntry Entry
      {
         get;
      }

      /// <summary>
      /// Opens the details window for the entry, owned by the main window.
      /// </summary>
      public override void Execute(object parameter)
      {
         var view = new LogEntryDetailsView
         {
            DataContext = new LogEntryDetailsViewModel(Entry),
            Owner = System.Windows.Application.Current.MainWindow
         };
         // ShowDialog blocks until the details window closes.
         view.ShowDialog();
      }
   }
}
