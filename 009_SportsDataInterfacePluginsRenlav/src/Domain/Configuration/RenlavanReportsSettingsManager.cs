/*
 * Keeps the authorization key in the application settings. It carries values over from earlier
 * settings once, saves every change straight away and raises a change notification.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Properties;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration
{
    public class RenlavanReportsSettingsManager : BaseSettingsManager, IRenlavanReportsSettingsManager
    {
        private Settings _settings;

        public RenlavanReportsSettingsManager()
        {
            _settings = Settings.Default;

            // ApplicationSettingsBase.Upgrade copies the values from the previous version's
            // settings; clearing the flag and saving stops this from running again on later
            // starts.
            if (_settings.UpgradeRequired)
            {
                _settings.Upgrade();
                _settings.UpgradeRequired = false;
                _settings.Save();
            }
        }

        public string AuthorizationKey
        {
            get => _settings.AuthorizationKey;
            set
            {
                // Assigning the current value does nothing, so there is no save and no
                // notification.
                if (_settings.AuthorizationKey == value) return;

                _settings.AuthorizationKey = value;
                _settings.Save();

                NotifyPropertyChanged("AuthorizationKey");
            }
        }
    }

    public interface IRenlavanReportsSettingsManager : ISettingsManager
    {
        /// <summary>
        /// The key is read-only through this interface; changes go through the concrete class's
        /// setter.
        /// </summary>
        string AuthorizationKey { get; }
    }
}
