/*
 * Binds a Send action to F9 for one service type. Read processes the current live insert, converts
 * the processor's result into a message of page, template and tab values, and passes the message
 * to the service.
 */
using System;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    public class VizTrioSocketViewModel : CgServiceViewModel<VizTrioSocketCgService>
    {
        public VizTrioSocketViewModel()
        {
            AddHotkeyCommand(ReadCommand);
        }

        public LiveInsertHotkeyCommand ReadCommand => new LiveInsertHotkeyCommand("Send", Key.F9, Read);

        private async void Read(object o)
        {
            if (Service == null || LiveInsert == null) return;

            await PageServiceManager.Instance.ProcessLiveInsert(LiveInsert);

            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(LiveInsert);
            if (result == null)
            {
                return;
            }

            var message = new CgMessage(result.Page, result.Template,
                result.Select(x => new CgTabValue(x.Key, x.Value)));

            // This service receives the page itself alongside the message.
            Service.Read(LiveInsert, message);
        }

    }
}
