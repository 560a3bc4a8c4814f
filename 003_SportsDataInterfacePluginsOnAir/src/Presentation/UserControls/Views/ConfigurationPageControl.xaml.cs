/*
 * Builds the configuration page: it creates the page view model as DataContext and answers the
 * message service's popup requests by opening an AuthenticationWindow as a modal dialog.
 */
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
    /// Interaction logic for ConfigurationPageControl.xaml
    /// </summary>
    public partial class ConfigurationPageControl : UserControl
    {
        public ConfigurationPageControl(OnAirSettingsManager settingsManager, IMessageService messageService, ITokenService tokenService, IGraphQLQueryService queryService)
        {
            InitializeComponent();
            // Hooked before the view model exists, so any popup request made afterwards reaches
            // this control.
            messageService.ShowPopupRequested += ShowPopup;
            this.DataContext = new ConfigurationPageViewModel(settingsManager, messageService, tokenService, queryService);
        }

        private void ShowPopup(string url, Action<Token> callback)
        {
            try
            {
                var window = new AuthenticationWindow(url, callback);
                // ShowDialog blocks until the window closes, so the token callback, when invoked,
                // has run before this returns.
                window.ShowDialog();
            }
            catch (System.IO.FileNotFoundException fnfex)
            {
                // Only file-not-found errors are logged here; other exceptions propagate to the
                // caller.
                SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"File not found: {fnfex.FileName}");
            }

        }
    }
}
