/*
 * Controls a graphics service with show, update, hide and preview commands. Each command's
 * availability depends on whether the service is started and whether the current page is among its
 * active graphics. Show and update both sit on F9, and their CanExecute checks make exactly one of
 * them enabled at a time. When the service reports a graphic-state change or the page changes, WPF
 * is told to re-query every command's CanExecute.
 */
using System;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    public class TvGraphicsEgcViewModel : CgServiceViewModel<TvGraphicsEgcCgService>
    {
        public TvGraphicsEgcViewModel()
        {
            // Hook event so that we can update our Hotkey binds when the service gets started
            CgServiceManager.Instance.Started += CgServiceManager_Started;

            // F9 resolves to show while the graphic is off air and to update while it is on,
            // because HandleHotkey picks the first enabled command.
            AddHotkeyCommand(ShowGraphicCommand);
            AddHotkeyCommand(UpdateGraphicCommand);
            AddHotkeyCommand(HideGraphicCommand);
            AddHotkeyCommand(PreviewGraphicCommand);
        }

        private void CgServiceManager_Started(object sender, EventArgs e)
        {
            // Only the first matching service in the list is subscribed; the loop stops there.
            foreach (var service in CgServiceManager.Instance.Services)
            {
                if (service is TvGraphicsEgcCgService tvgService)
                {
                    tvgService.GraphicStateUpdated += TvgService_GraphicStateUpdated;
                    break;
                }
            }
        }

        public LiveInsertHotkeyCommand ShowGraphicCommand => new LiveInsertHotkeyCommand("Show Graphic", Key.F9, ShowGraphic, _ => CheckState(0));

        private async void ShowGraphic(object o)
        {
            var message = await GetCgMessage();

            if (message != null)
            {
                Service.ShowGraphic(message);
            }

        }

        public LiveInsertHotkeyCommand UpdateGraphicCommand => new LiveInsertHotkeyCommand("Update Graphic", Key.F9, UpdateGraphic, _ => CheckState(1));

        private async void UpdateGraphic(object o)
        {
            var message = await GetCgMessage();

            if (message != null)
            {
                Service.UpdateGraphic(message);
            }
        }

        public LiveInsertHotkeyCommand HideGraphicCommand => new LiveInsertHotkeyCommand("Hide Graphic", Key.F10, HideGraphic, _ => CheckState(1));

        private async void HideGraphic(object o)
        {
            // Hide skips reprocessing and sends the last processor result for the page.
            var message = await GetCgMessage(true);

            if (message != null)
            {
                Service.HideGraphic(message);
            }
        }

        public LiveInsertHotkeyCommand PreviewGraphicCommand => new LiveInsertHotkeyCommand("Preview Graphic", Key.F8, PreviewGraphic, _ => CheckState(2));

        private async void PreviewGraphic(object o)
        {
            var message = await GetCgMessage();

            if (message != null)
            {
                Service.PreviewGraphic(message);
            }
        }

        /// <summary>
        /// Returns null when there is no service, no page or no processor result, and every caller
        /// then sends nothing.
        /// </summary>
        private async Task<CgMessage> GetCgMessage(bool skipAutoLoad = false)
        {
            if (Service == null || LiveInsert == null)
            {
                return null;
            }

            // Automatically load data
            if (!skipAutoLoad)
            {
                await PageServiceManager.Instance.ProcessLiveInsert(LiveInsert);
            }

            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(LiveInsert);

            if (result == null)
            {
                return null;
            }

            return new CgMessage(result.Page, result.Template,
                result.Select(x => new CgTabValue(x.Key, x.Value)));
        }

        /// <summary>
        /// State 0 means enabled while the page is not shown, 1 means enabled while shown, and 2
        /// means enabled regardless. Any other value disables the command.
        /// </summary>
        private bool CheckState(int state)
        {
            if (Service == null || LiveInsert == null)
            {
                return false;
            }

            // Graphics must be started to be able to send anything anywhere
            if (!Service.IsStarted)
            {
                return false;
            }

            // Example: if the page is active, show is true, so Show Graphic is disabled and Update
            // and Hide are enabled.
            bool show = Service.ActiveGraphics.Contains(LiveInsert.LiveInsertPage);

            switch (state)
            {
                case 0:
                    return show == false; // Can have the hotkey when graphic is not active
                case 1:
                    return show == true; // Can have the hotkey when graphic is active
                case 2:
                    return true; // Preview is always enabled
                default:
                    return false;
            }
        }

        /// <summary>
        /// InvalidateRequerySuggested makes WPF call CanExecute again so key bindings and buttons
        /// reflect the new on-air state.
        /// </summary>
        private void TvgService_GraphicStateUpdated(object sender, EventArgs e)
        {
            // Update our hotkey states when we get a graphic state updated
            RunOnUiThread( () => CommandManager.InvalidateRequerySuggested() );
        }

        /// <summary>
        /// A new LiveInsert changes what CheckState returns, so the commands must be re-queried
        /// whenever that property changes.
        /// </summary>
        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = "") 
        {
            base.NotifyPropertyChanged(propertyName);

            if (propertyName == nameof(LiveInsert))
            {
                RunOnUiThread(() => CommandManager.InvalidateRequerySuggested());
            }
        }
    }
}
