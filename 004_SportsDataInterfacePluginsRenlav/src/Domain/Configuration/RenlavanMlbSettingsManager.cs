/*
 * Wraps the plugin's persisted application settings so that the API key and key type can be read
 * and bound, writing each change to disk and raising a change notification. The constructor runs a
 * one-time upgrade of the stored settings before any property is read.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.Properties;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration
{
    public class RenlavanMlbSettingsManager : BaseSettingsManager
    {
        /// <summary>
        /// Holds the shared Settings.Default instance, so every manager reads and writes the same
        /// store.
        /// </summary>
        private Settings _settings;
        public RenlavanMlbSettingsManager()
        {
            _settings = Settings.Default;
            // The flag is cleared and saved straight after Upgrade(), so the upgrade runs only
            // once rather than on every construction.
            if (_settings.UpgradeRequired)
            {
                _settings.Upgrade();
                _settings.UpgradeRequired = false;
                _settings.Save();
            }
        }
        public string RenlavanMlbApiKey
        {
            get => _settings.RenlavanMlbApiKey;
            set
            {
                // Assigning an unchanged value is ignored, which avoids a needless disk write and
                // a spurious PropertyChanged event.
                if (_settings.RenlavanMlbApiKey != value)
                {
                    _settings.RenlavanMlbApiKey = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanMlbApiKey));
                }
            }
        }
        public string RenlavanMlbApiKeyType
        {
            get => _settings.RenlavanMlbApiKeyType;
            set
            {
                // Like the API key setter, this saves and notifies only when the value actually
                // differs.
                if (_settings.RenlavanMlbApiKeyType != value)
                {
                    _settings.RenlavanMlbApiKeyType = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanMlbApiKeyType));
                }
            }
        }
    }
}
