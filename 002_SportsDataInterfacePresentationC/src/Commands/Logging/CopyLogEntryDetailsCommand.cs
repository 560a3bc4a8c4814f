/*
 * Copies a log entry's details to the Windows clipboard as text: timestamp, target and source on
 * separate lines, then a blank line and the message. The command parameter is ignored.
 */
namespace SportsDataInterface.Presentation.Common.Commands.Logging
{
   public class CopyLogEntryDetailsCommand : BaseCommand
   {
      public CopyLogEntryDetailsCommand(Domain.Managers.LogEntry entry)
      {
         Entry = entry;
      }

      public Domain.Managers.LogEntry Entry
      {
         get;
      }

      public override void Execute(object parameter)
      {
         string details = "Timestamp: " + Entry.FormattedTimestamp;

         details += "\nTarget: " + Entry.Target;

         details += "\nSource: " + Entry.Source;

         details += "\n\n" + Entry.Message;

         System.Windows.Clipboard.SetText(details);
      }
   }
}
