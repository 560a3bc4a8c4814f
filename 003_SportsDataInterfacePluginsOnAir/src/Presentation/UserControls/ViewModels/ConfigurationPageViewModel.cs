/*
 * Composes the configuration page from three child view models built on the same services, and
 * re-raises their changes as page-level properties. Each child's PropertyChanged goes to one
 * handler, which maps child property names to the derived properties IsLoading and CanRunOnAir.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.ViewModels;
using System.Security.Cryptography;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels
{
    public class ConfigurationPageViewModel: ViewModelBase
    {
        #region Properties

        /// <summary>
        /// True while either test query is running; it is recomputed on each read, so the handler
        /// below must raise it whenever a child's IsLoading changes.
        /// </summary>
        public bool IsLoading => TemplateTestViewModel.IsLoading || ProfileTestViewModel.IsLoading;
        public CredentialsControlViewModel CredentialsControlViewModel { get; set; }
        public TemplateTestViewModel TemplateTestViewModel { get; set; }
        public ProfileTestViewModel ProfileTestViewModel { get; set; }
        /// <summary>
        /// Running requires both the enable checkbox and at least one stored login.
        /// </summary>
        public bool CanRunOnAir => CredentialsControlViewModel.IsOnAirEnabled && CredentialsControlViewModel.HasLogin;
        #endregion

        public ConfigurationPageViewModel(OnAirSettingsManager settingsManager, IMessageService messageService, ITokenService tokenService, IGraphQLQueryService queryService)
        {
            CredentialsControlViewModel = new CredentialsControlViewModel(settingsManager, messageService, tokenService);
            CredentialsControlViewModel.PropertyChanged += ViewModelPropertyChanged;

            TemplateTestViewModel = new TemplateTestViewModel(tokenService, queryService);
            TemplateTestViewModel.PropertyChanged += ViewModelPropertyChanged;

            ProfileTestViewModel = new ProfileTestViewModel(tokenService, queryService);
            ProfileTestViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLoading")
            {
                OnPropertyChanged("IsLoading");
            }
            // Names are matched as plain strings, so renaming either child property would stop
            // CanRunOnAir from refreshing.
            if (e.PropertyName == "IsOnAirEnabled" || e.PropertyName == "HasLogin")
            {
                OnPropertyChanged("CanRunOnAir");
            }
        }
    }
}
