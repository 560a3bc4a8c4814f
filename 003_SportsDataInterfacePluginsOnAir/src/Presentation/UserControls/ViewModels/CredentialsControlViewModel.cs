/*
 * Manages the list of authorized OnAir logins and the enable switch for the credentials panel.
 * Logins wraps each LoginInfo held by the settings manager in an AuthorizedLoginViewModel; adding
 * or refreshing a login asks the message service to show an authorization popup and continues in
 * the callback that receives the token. Changes to the collection, and settings changes named
 * IsOnAirEnabled, re-raise HasLogin and IsWarningVisible so the warning tracks both.
 * SetCurrentLogin marks exactly the chosen login as active and clears the rest.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.Commands;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Input;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels
{
    public class CredentialsControlViewModel : INotifyPropertyChanged
    {
        #region Fields
        private IMessageService _messageService;
        private ITokenService _tokenService;
        private OnAirSettingsManager _settingsManager;
        #endregion Fields

        /// <summary>
        /// Get-only and created once, so bindings keep the same collection; LoadLoginsFromSettings
        /// clears and refills it rather than replacing it.
        /// </summary>
        public ObservableCollection<AuthorizedLoginViewModel> Logins { get; } = new ObservableCollection<AuthorizedLoginViewModel>();


        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CredentialsControlViewModel(OnAirSettingsManager settingsManager, IMessageService messageService, ITokenService tokenService)
        {
            _messageService = messageService;
            _tokenService = tokenService;
            _settingsManager = settingsManager;

            _settingsManager.PropertyChanged += _settingsManager_PropertyChanged;
            // Loaded before CollectionChanged is hooked, so the initial fill raises no HasLogin or
            // IsWarningVisible notifications.
            LoadLoginsFromSettings();
            Logins.CollectionChanged += OnLoginsCollectionChanged;
        }
        #endregion Constructor

        private void OnLoginsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("HasLogin");
            OnPropertyChanged("IsWarningVisible");
        }

        private void _settingsManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsOnAirEnabled":
                    OnPropertyChanged("IsWarningVisible");
                    break;
            }
        }

        #region Control UI Properties

        // Property for the CheckBox to enable/disable OnAir
        public bool IsOnAirEnabled
        {
            // No equality check: every assignment writes to the settings manager and raises both
            // notifications, even when the value is unchanged.
            get => _settingsManager.IsOnAirEnabled;
            set {
                _settingsManager.IsOnAirEnabled = value;
                OnPropertyChanged();
                OnPropertyChanged("IsWarningVisible");
            }
        }

        public bool HasLogin => Logins.Any();
        /// <summary>
        /// Example: enabled with zero logins gives true; enabled with one login, or disabled, gives
        /// false.
        /// </summary>
        public bool IsWarningVisible => IsOnAirEnabled && ! HasLogin;


        /// <summary>
        /// Each read builds a new RelayCommand; the delete and update commands receive the bound
        /// login as their parameter.
        /// </summary>
        public ICommand AddLoginCommand => new RelayCommand(o => AddLogin());
        public ICommand DeleteLoginCommand => new RelayCommand(o => DeleteLogin(o as AuthorizedLoginViewModel));
        public ICommand UpdateLoginCommand => new RelayCommand(o => UpdateLogin(o as AuthorizedLoginViewModel));

        #endregion Control UI Properties

        #region Private Methods
        /// <summary>
        /// Authorization request for the code flow; AuthenticationWindow appends the state and PKCE
        /// challenge parameters to this URL before navigating.
        /// </summary>
        private static string ConstructAuthUrl()
        {
            return new System.Text.StringBuilder("https://auth-prod.srsmtcommon.com/login")
                .Append("?response_type=code")
                .Append("&client_id=")
                .Append("YOUR_CLIENT_ID")
                .Append("&redirect_uri=")
                .Append(HttpUtility.UrlEncode("https://prod-broadcast-on-air.srbroadcast.com"))
                .ToString();
        }

        private async void AddLogin()
        {
            try
            {
                string url = ConstructAuthUrl();

                // The lambda runs when the popup supplies a token; AuthenticationWindow invokes
                // its callback only after a successful code exchange.
                _messageService.RequestShowPopup(url, token =>
                {
                    // The name uses the current count, so with two logins the new one is "OnAir
                    // User 3", and after a deletion a number can repeat. Expiry is local time now
                    // plus ExpiresIn seconds, e.g. 3600 gives one hour ahead.
                    LoginInfo loginInfo = new LoginInfo
                    {
                        LoginName = string.Format("OnAir User {0}", Logins.Count + 1),
                        IdToken = token.IdToken,
                        ExpirationDate = DateTime.Now.AddSeconds(token.ExpiresIn),
                        RefreshToken = token.RefreshToken,
                        IsActive = false
                    };

                    var login = new AuthorizedLoginViewModel(loginInfo, _settingsManager, _tokenService);

                    // Adding to Logins raises HasLogin before the record is registered with the
                    // settings manager; SetCurrentLogin then flips IsActive, which saves through
                    // each changed login.
                    Logins.Add(login);
                    _settingsManager.AddLogin(loginInfo);
                    SetCurrentLogin(login);
                });
            }
            catch (FileNotFoundException fnfex)
            {
                SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"File not found: {fnfex.FileName}");
            }
            catch (Exception ex)
            {
                SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"Error: {ex.Message}");
                // Walks the whole inner-exception chain so nested failures, including
                // file-not-found ones, are logged with their file names.
                var innerException = ex.InnerException;
                while (innerException != null)
                {
                    SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"Error: {innerException.Message}");
                    if (innerException is FileNotFoundException fnfex)
                    {
                        SportsDataInterface.Domain.Managers.LogManager.Instance.LogError("sr.onair", "OnAirLogin", $"File not found: {fnfex.FileName}");
                    }
                    innerException = innerException.InnerException;
                }
            }
        }

        private void DeleteLogin(AuthorizedLoginViewModel loginViewModel)
        {
            // Read before removal; if the active login is deleted, the first remaining one becomes
            // active, and with none left FirstOrDefault yields null, so SetCurrentLogin loops over
            // an empty list.
            bool removedLoginActive = loginViewModel.IsActive;
            _settingsManager.RemoveLogin(loginViewModel.LoginInfo);
            Logins.Remove(loginViewModel);

            if (removedLoginActive)
            {
                SetCurrentLogin(Logins.FirstOrDefault());
            }
        }

        private void UpdateLogin(AuthorizedLoginViewModel authorizedLoginViewModel)
        {
            string url = ConstructAuthUrl();

            // Writes the new token values directly on LoginInfo rather than through the view model
            // setters, then hands the record to the token service.
            _messageService.RequestShowPopup(url, token =>
            {
                authorizedLoginViewModel.LoginInfo.IdToken = token.IdToken;
                authorizedLoginViewModel.LoginInfo.ExpirationDate = DateTime.Now.AddSeconds(token.ExpiresIn);
                authorizedLoginViewModel.LoginInfo.RefreshToken = token.RefreshToken;

                _tokenService.UpdateLogin(authorizedLoginViewModel.LoginInfo);
            }
            );
        }

        private void LoadLoginsFromSettings()
        {
            Logins.Clear();

            foreach ( var loginInfo in _settingsManager.LoginInfos)
            {
                Logins.Add(
                    new AuthorizedLoginViewModel(loginInfo, _settingsManager, _tokenService));
            }
        }

        private void SetCurrentLogin(AuthorizedLoginViewModel loginViewModel)
        {
            foreach (AuthorizedLoginViewModel model in Logins)
            {
                // Example: with logins A, B and C and B chosen, the flags become false, true,
                // false; passing null clears all of them.
                model.IsActive = model == loginViewModel;
            }
        }
        #endregion Private Methods

        #region INotifyPropertyChaged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
        {
            // Returns true and notifies only when the value actually changed, as compared with
            // object.Equals.
            if (!Equals(field, newValue))
            {
                field = newValue;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                return true;
            }
            return false;
        }
        #endregion INotifyPropertyChaged
    }
}
