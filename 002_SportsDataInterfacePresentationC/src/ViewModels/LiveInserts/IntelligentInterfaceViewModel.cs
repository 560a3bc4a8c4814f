/*
 * Drives a service that supports send, transfer, swap, clear and template writing, each on its own
 * function key, plus a choice between two frame buffers and an auto-transfer flag. Send and
 * template writing first process the live insert and turn the processor's result into a message.
 * The other three actions only call the service. The bindable flags read and write the service's
 * state directly, raising change notifications only on real changes.
 */
using System;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    public class IntelligentInterfaceViewModel : CgServiceViewModel<IntelligentInterfaceCgService>
    {
        /// <summary>
        /// Keys F8 to F12 are all distinct, so each hotkey reaches exactly one command and
        /// CanExecute never has to choose between them.
        /// </summary>
        public IntelligentInterfaceViewModel()
        {
            AddHotkeyCommand(ReadCommand);
            AddHotkeyCommand(TransferCommand);
            AddHotkeyCommand(SwapCommand);
            AddHotkeyCommand(ClearCommand);

            AddHotkeyCommand(WriteTemplateCommand);
        }

        /// <summary>
        /// Each read of these properties builds a new command, so the instance registered as a
        /// hotkey is separate from any instance a view binds to.
        /// </summary>
        public LiveInsertHotkeyCommand ReadCommand => new LiveInsertHotkeyCommand("Send", Key.F9, Read);

        public LiveInsertHotkeyCommand TransferCommand => new LiveInsertHotkeyCommand("Transfer", Key.F10, Transfer);

        public LiveInsertHotkeyCommand SwapCommand => new LiveInsertHotkeyCommand("Swap", Key.F11, Swap);

        public LiveInsertHotkeyCommand ClearCommand => new LiveInsertHotkeyCommand("Clear", Key.F12, Clear);

        public LiveInsertHotkeyCommand WriteTemplateCommand => new LiveInsertHotkeyCommand("Write Template", Key.F8, WriteTemplate);

        private async void Read(object o)
        {
            if (Service == null || LiveInsert == null) return;

            // Awaited before fetching the result so the message carries the data just loaded for
            // this page.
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

        private void Transfer(object o)
        {
            if (Service == null) return;

            Service.Transfer();
        }

        private void Swap(object o)
        {
            if (Service == null) return;

            Service.Swap();
        }
        
        private void Clear(object o)
        {
            if (Service == null) return;

            Service.Clear();
        }

        /// <summary>
        /// Follows the same load-and-convert path as Read but hands the message to WriteTemplate.
        /// </summary>
        private async void WriteTemplate(object o)
        {
            if (Service == null) return;

            await PageServiceManager.Instance.ProcessLiveInsert(LiveInsert);

            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(LiveInsert);
            if (result == null)
            {
                return;
            }

            var message = new CgMessage(result.Page, result.Template,
                result.Select(x => new CgTabValue(x.Key, x.Value)));

            Service.WriteTemplate(message);
        }

        /// <summary>
        /// FrameBuffer1 and FrameBuffer2 act as a radio pair over the single FrameBufferIndex.
        /// Setting false is ignored, so unchecking one never leaves neither selected.
        /// </summary>
        public bool FrameBuffer1
        {
            get => Service?.FrameBufferIndex == 1;
            set
            {
                // Example: with the index at 2, setting FrameBuffer1 true stores 1 and notifies
                // both properties, which now read true and false.
                if (Service == null || !value || Service.FrameBufferIndex == 1)
                {
                    return;
                }
    
                Service.FrameBufferIndex = 1;
                NotifyPropertyChanged();
                NotifyPropertyChanged("FrameBuffer2");
            }
        }

        public bool FrameBuffer2
        {
            get => Service?.FrameBufferIndex == 2;
            set
            {
                if (Service == null || !value || Service.FrameBufferIndex == 2)
                {
                    return;
                }

                Service.FrameBufferIndex = 2;
                NotifyPropertyChanged();
                NotifyPropertyChanged("FrameBuffer1");
            }
        }

        public bool AutoTransfer
        {
            // Reads false while no service is selected.
            get => Service?.AutoTransfer ?? false;
            set
            {
                // Returning early when the value is unchanged avoids a redundant notification.
                if (Service == null || Service.AutoTransfer == value)
                {
                    return;
                }

                Service.AutoTransfer = value;
                NotifyPropertyChanged();
            }
        }

    }
}
