/*
 * Adapts one stored login record for data binding, reading and writing the name, expiry and active
 * flag directly on the shared LoginInfo object. Each of those three setters first compares against
 * the current value, so assigning an unchanged value neither raises PropertyChanged nor triggers a
 * save. A real change updates the record, notifies bindings and then asks the settings manager to
 * persist, in that order.
 */
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Services;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels
{
    public class AuthorizedLoginViewModel : INotifyPropertyChanged
    {
        // Fields
        private string _token;
        private ITokenService _tokenService;

        /// <summary>
        /// The same manager instance is given to every login view model, so saves from any login go
        /// through one object.
        /// </summary>
        private OnAirSettingsManager _settingsManager;

        // Constructor
        public AuthorizedLoginViewModel(LoginInfo loginInfo, OnAirSettingsManager settingsManager, ITokenService tokenService)
        {
            // Kept by reference: LoginInfo is a class, since its properties are assigned through a
            // get-only property, so edits here are seen by everything else holding the same
            // record.
            LoginInfo = loginInfo;
            _tokenService = tokenService;
            _settingsManager = settingsManager;
        }

        // Properties with notification implementation
        public LoginInfo LoginInfo { get; }

        public string LoginName
        {
            get => LoginInfo.LoginName;
            set
            {
                if (LoginInfo.LoginName == value)
                    return;
                LoginInfo.LoginName = value;
                OnPropertyChanged();
                _settingsManager.Save();
            }
        }

        public DateTime ExpirationDate
        {
            get => LoginInfo.ExpirationDate;
            set
            {
                if (LoginInfo.ExpirationDate == value)
                    return;
                LoginInfo.ExpirationDate = value;
                OnPropertyChanged();
                _settingsManager.Save();
            }
        }

        public bool IsActive
        {
            get => LoginInfo.IsActive;
            set
            {
                if (LoginInfo.IsActive == value)
                    return;
                // Switching the active login from A to B through SetCurrentLogin changes two
                // records, so this setter runs twice and Save is called twice.
                LoginInfo.IsActive = value;
                OnPropertyChanged();
                _settingsManager.Save();
            }
        }

        public string Token
        {
            get => LoginInfo.IdToken;
            set
            {
                if (_token == value)
                    return;
                _token = value;
                OnPropertyChanged();
            }
        }

        // INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
