/*
 * Code-behind for the credentials panel, which either runs on an inherited DataContext or builds
 * its own CredentialsControlViewModel and serves popup requests by opening a modal
 * AuthenticationWindow.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels;
using SportsDataInterface.Plugins.OnAir.Services;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.Views
{
    /// <summary>
    /// Interaction logic for CredentialsUserControl.xaml
    /// </summary>
    public partial class CredentialsUserControl: UserControl
    {
        /// <summary>
        /// Leaves DataContext unset so bindings resolve against whatever the parent supplies.
        /// </summary>
        public CredentialsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the token service before the message service, the reverse of the view model's
        /// parameter order, so the arguments are reordered when passed on.
        /// </summary>
        public CredentialsUserControl(OnAirSettingsManager settingsManager, ITokenService tokenService, IMessageService messageService)
        {
            InitializeComponent();
            messageService.ShowPopupRequested += ShowPopup;
            this.DataContext = new CredentialsControlViewModel(settingsManager, messageService, tokenService);
        }

        private void ShowPopup(string url, Action<Token> callback)
        {
            try
            {
                var window = new AuthenticationWindow(url, callback);
                // Blocks until the sign-in window closes.
                window.ShowDialog();
            }
            catch (System.IO.FileNotFoundException fnfex)
            {
                SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"File not found: {fnfex.FileName}");
            }

        }
    }
}
