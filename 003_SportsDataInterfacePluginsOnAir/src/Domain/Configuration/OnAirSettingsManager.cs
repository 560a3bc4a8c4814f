/*
 * Keeps OnAir user settings in Settings.Default: the enabled flag directly, and the login list as
 * JSON in SavedLogins. The constructor upgrades the settings when needed and then loads the logins
 * into an in-memory list. AddLogin, RemoveLogin and UpdateLogin change that list and call Save,
 * which writes the whole list back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Properties;

namespace SportsDataInterface.Plugins.OnAir.Domain.Configuration
{
    /// <summary>
    /// OnAir's user settings: the enabled flag and the saved logins, kept as JSON in SavedLogins.
    /// </summary>
    public class OnAirSettingsManager : BaseSettingsManager
    {
        private Settings _settings;
        private List<LoginInfo> _loginInfos;

        public OnAirSettingsManager()
        {
            _settings = Settings.Default;
            // Upgrade brings in settings from a previous application version; clearing the flag
            // and saving stops it from repeating on later starts.
            if (_settings.UpgradeRequired)
            {
                _settings.Upgrade();
                _settings.UpgradeRequired = false;
                _settings.Save();
            }

            // A null or empty SavedLogins starts an empty list.
            _loginInfos = string.IsNullOrEmpty(_settings.SavedLogins)
                ? new List<LoginInfo>()
                : JsonConvert.DeserializeObject<List<LoginInfo>>(_settings.SavedLogins);
        }

        public bool IsOnAirEnabled
        {
            get => _settings.IsOnAirEnabled;
            set
            {
                if (_settings.IsOnAirEnabled == value) return;

                _settings.IsOnAirEnabled = value;
                _settings.Save();
                NotifyPropertyChanged(nameof(IsOnAirEnabled));
            }
        }

        public IEnumerable<LoginInfo> LoginInfos => _loginInfos;

        public void AddLogin(LoginInfo loginInfo)
        {
            _loginInfos.Add(loginInfo);
            Save();
        }

        public void RemoveLogin(LoginInfo loginInfo)
        {
            // Remove matches by reference, as LoginInfo has no equality of its own; Save runs even
            // when nothing was removed.
            _loginInfos.Remove(loginInfo);
            Save();
        }

        /// <summary>
        /// Callers change the stored instance itself; a different instance replaces the login of the same name.
        /// </summary>
        public void UpdateLogin(LoginInfo loginInfo)
        {
            // A login matching neither by reference nor by name is not added, but Save still runs.
            var index = _loginInfos.FindIndex(x => x == loginInfo || x.LoginName == loginInfo.LoginName);
            if (index >= 0)
                _loginInfos[index] = loginInfo;
            Save();
        }

        public void Save()
        {
            _settings.SavedLogins = JsonConvert.SerializeObject(_loginInfos);
            _settings.Save();
        }
    }
}
