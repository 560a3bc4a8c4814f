/*
 * Copies the message of one log entry to the system clipboard; each command instance is tied to
 * the single entry passed to its constructor.
 */
namespace SportsDataInterface.Presentation.Common.Commands.Logging
{
   public class CopyLogEntryMessageCommand : BaseCommand
   {
      public CopyLogEntryMessageCommand(Domain.Managers.LogEntry entry)
      {
         Entry = entry;
      }

      /// <summary>
      /// Execute ignores its parameter, so this entry alone decides what gets copied.
      /// </summary>
      public Domain.Managers.LogEntry Entry
      {
         get;
      }

      /// <summary>
      /// Replaces the clipboard contents with the message alone.
      /// </summary>
      public override void Execute(object parameter)
      {
         System.Windows.Clipboard.SetText(Entry.Message);
      }
   }
}
