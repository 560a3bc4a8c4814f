/*
 * Wraps the shared baseball settings instance and writes values back to it. On construction it
 * carries older user settings forward once. Later changes are saved straight away and announced
 * through the base manager's property notification.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Configuration {
    using SportsDataInterface.Domain.Configuration;

    public class BaseballSettingsManager : BaseSettingsManager {
        #region Fields

        private BaseballSettings _settings;

        #endregion
        #region Constructors

        /// <summary>
        /// Every manager wraps the same BaseballSettings.Default object, so several managers see
        /// each other's changes.
        /// </summary>
        public BaseballSettingsManager() {
            this._settings = BaseballSettings.Default;
            // Upgrade copies user values from the previous application version. Clearing the flag
            // and saving makes this run once per user config rather than on every construction.
            if (this._settings.UpgradeRequired) {
                this._settings.Upgrade();
                this._settings.UpgradeRequired = false;
                this._settings.Save();
            }
        }
        #endregion
        #region Properties
        public bool EnableJackieRobinsonUniformOverride {
            get => this._settings.EnableJackieRobinsonUniformOverride;
            set {
                // The guard means setting the current value again causes no save and no
                // notification.
                if (this._settings.EnableJackieRobinsonUniformOverride != value) {
                    this._settings.EnableJackieRobinsonUniformOverride = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("EnableJackieRobinsonUniformOverride");
                }
            }
        }
        #endregion
    }
}
