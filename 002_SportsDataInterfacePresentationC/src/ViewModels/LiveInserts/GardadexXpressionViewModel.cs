/*
 * Binds a Send action to F9 for one service type. Read processes the current live insert, takes
 * the processor's result and forwards it to the service as a message of page, template and tab
 * key/value pairs.
 */
using System;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    public class GardadexXpressionViewModel : CgServiceViewModel<GardadexXpressionCgService>
    {
        public GardadexXpressionViewModel()
        {
            AddHotkeyCommand(ReadCommand);
        }
        
        public LiveInsertHotkeyCommand ReadCommand => new LiveInsertHotkeyCommand("Send", Key.F9, Read);

        private async void Read(object o)
        {
            // Nothing is sent when no matching service is selected or no page is set.
            if (Service == null || LiveInsert == null) return;

            await PageServiceManager.Instance.ProcessLiveInsert(LiveInsert);

            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(LiveInsert);

            if (result == null)
            {
                return;
            }

            var message = new CgMessage(result.Page, result.Template,
                result.Select(x => new CgTabValue(x.Key, x.Value)));

            Service.Read(message);
        }

    }
}
