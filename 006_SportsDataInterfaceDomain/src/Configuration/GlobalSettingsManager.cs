namespace SportsDataInterface.Domain.Configuration {
    /// <summary>
    /// Wraps the shared GlobalSettings instance, gives enum-typed views of its int settings, and
    /// saves to disk on every real change, so callers never need a separate save step.
    /// </summary>
    public class GlobalSettingsManager : BaseSettingsManager {
        private GlobalSettings _settings;
        
        /// <summary>
        /// Every manager shares GlobalSettings.Default, so a change made through one instance is
        /// seen by all the others.
        /// </summary>
        public GlobalSettingsManager() {
            this._settings = GlobalSettings.Default;
            // See if an upgrade is required, upgrade and save if it is
            if (this._settings.UpgradeRequired) {
                this._settings.Upgrade();
                // The flag must be cleared before Save so that the saved file records the upgrade
                // as done.
                this._settings.UpgradeRequired = false;
                this._settings.Save();
            }
        }

        /// <summary>
        /// Gets and sets the current project's name
        /// </summary>
        public string ProjectName {
            get {
                return this._settings.ProjectName;
            }
            set {
                // Every setter follows this pattern. An equal value causes no Save and no
                // notification. A different value is written, saved at once, and only then
                // announced, so listeners see what is stored. Strings compare by ordinal value, so
                // a change of letter case counts as a change.
                if (this._settings.ProjectName != value) {
                    this._settings.ProjectName = value;
                    this._settings.Save();
                    // Listeners identify the property by this string, so it must be changed along
                    // with the property's name.
                    this.NotifyPropertyChanged("ProjectName");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the current project's preferred teams
        /// </summary>
        public string PreferredTeams {
            get {
                return this._settings.PreferredTeams;
            }
            set {
                if (this._settings.PreferredTeams != value) {
                    this._settings.PreferredTeams = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("PreferredTeams");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the page setup list control's default size
        /// </summary>
        public double PageSetupListSize {
            get {
                return this._settings.PageSetupListSize;
            }
            set {
                // Doubles compare exactly, so even the smallest resize difference causes a Save
                // and a notification.
                if ((this._settings.PageSetupListSize != value)) {
                    this._settings.PageSetupListSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("PageSetupListSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the page setup console's default size
        /// </summary>
        public double PageSetupConsoleSize {
            get {
                return this._settings.PageSetupConsoleSize;
            }
            set {
                if ((this._settings.PageSetupConsoleSize != value)) {
                    this._settings.PageSetupConsoleSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("PageSetupConsoleSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the report list control's default size
        /// </summary>
        public double ReportListSize {
            get {
                return this._settings.ReportListSize;
            }
            set {
                if ((this._settings.ReportListSize != value)) {
                    this._settings.ReportListSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("ReportListSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the script list control's default size
        /// </summary>
        public double ScriptListSize {
            get {
                return this._settings.ScriptListSize;
            }
            set {
                if ((this._settings.ScriptListSize != value)) {
                    this._settings.ScriptListSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("ScriptListSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the GardadexTalk connection's remote host
        /// </summary>
        public string GardadexTalkRemoteHost {
            get {
                return this._settings.GardadexTalkRemoteHost;
            }
            set {
                if (this._settings.GardadexTalkRemoteHost != value) {
                    this._settings.GardadexTalkRemoteHost = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("GardadexTalkRemoteHost");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the GardadexTalk connection's remote port
        /// </summary>
        public int GardadexTalkRemotePort {
            get {
                return this._settings.GardadexTalkRemotePort;
            }
            set {
                if ((this._settings.GardadexTalkRemotePort != value)) {
                    this._settings.GardadexTalkRemotePort = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("GardadexTalkRemotePort");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the GardadexTalk connection's local port
        /// </summary>
        public int GardadexTalkLocalPort {
            get {
                return this._settings.GardadexTalkLocalPort;
            }
            set {
                if ((this._settings.GardadexTalkLocalPort != value)) {
                    this._settings.GardadexTalkLocalPort = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("GardadexTalkLocalPort");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets if data values should be outputted to CG as UTF-8
        /// </summary>
        public bool GardadexTalkConvertUtf8 {
            get {
                return this._settings.GardadexTalkConvertUtf8;
            }
            set {
                if ((this._settings.GardadexTalkConvertUtf8 != value)) {
                    this._settings.GardadexTalkConvertUtf8 = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("GardadexTalkConvertUtf8");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the TvGraphics EGC host
        /// </summary>
        public string TvGraphicsEgcHost {
            get {
                return this._settings.TvGraphicsEgcHost;
            }
            set {
                if (this._settings.TvGraphicsEgcHost != value) {
                    this._settings.TvGraphicsEgcHost = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("TvGraphicsEgcHost");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the TvGraphics EGC port
        /// </summary>
        public int TvGraphicsEgcPort {
            get {
                return this._settings.TvGraphicsEgcPort;
            }
            set {
                if ((this._settings.TvGraphicsEgcPort != value)) {
                    this._settings.TvGraphicsEgcPort = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("TvGraphicsEgcPort");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the CG service name
        /// </summary>
        public string CgServiceName {
            get {
                return this._settings.CgServiceName;
            }
            set {
                if (this._settings.CgServiceName != value) {
                    this._settings.CgServiceName = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgServiceName");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the CG TCP connection type
        /// </summary>
        public TcpConnectionType CgTcpConnectionType {
            get {
                // The stored int is cast without checking. An int with no matching member yields
                // an undefined enum value rather than an error.
                return (TcpConnectionType)this._settings.CgTcpConnectionType;
            }
            set {
                // Both sides are compared as ints because the settings field holds the raw number.
                if (this._settings.CgTcpConnectionType != (int)value) {
                    this._settings.CgTcpConnectionType = (int)value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgTcpConnectionType");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the CG TCP connection host
        /// </summary>
        public string CgTcpConnectionHost {
            get {
                return this._settings.CgTcpConnectionHost;
            }
            set {
                if (this._settings.CgTcpConnectionHost != value) {
                    this._settings.CgTcpConnectionHost = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgTcpConnectionHost");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the CG TCP connection port
        /// </summary>
        public int CgTcpConnectionPort {
            get {
                return this._settings.CgTcpConnectionPort;
            }
            set {
                if ((this._settings.CgTcpConnectionPort != value)) {
                    this._settings.CgTcpConnectionPort = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgTcpConnectionPort");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets whether to enable compatibility mode for Lyric Automation V1
        /// </summary>
        public bool CgEnableLyricAutomationCompat {
            get {
                return this._settings.CgEnableLyricAutomationCompat;
            }
            set {
                if ((this._settings.CgEnableLyricAutomationCompat != value)) {
                    this._settings.CgEnableLyricAutomationCompat = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgEnableLyricAutomationCompat");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the text encoding setting for the CG service
        /// </summary>
        public CgEncoding CgEncoding {
            get {
                // This uses the same unchecked cast, so an out-of-range stored number passes
                // through unchanged.
                return (CgEncoding)this._settings.CgEncoding;
            }
            set {
                if (this._settings.CgEncoding != (int)value) {
                    this._settings.CgEncoding = (int)value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgEncoding");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets whether Live Insert should automatically read the prime page number
        /// </summary>
        public bool CgReadPrimePageNumber {
            get {
                return this._settings.CgReadPrimePageNumber;
            }
            set {
                if ((this._settings.CgReadPrimePageNumber != value)) {
                    this._settings.CgReadPrimePageNumber = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgReadPrimePageNumber");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets whether Live Insert should prioritize tab order over displaying those tabs that exist in the template
        /// </summary>
        public bool CgPrioritizeTabIndex {
            get {
                return this._settings.CgPrioritizeTabIndex;
            }
            set {
                if ((this._settings.CgPrioritizeTabIndex != value)) {
                    this._settings.CgPrioritizeTabIndex = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("CgPrioritizeTabIndex");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the live insert button style
        /// </summary>
        public LiveInsertButtonsStyle LiveInsertButtonsStyle {
            get {
                // With no saved value, this returns the enum value 20.
                return (LiveInsertButtonsStyle)this._settings.LiveInsertButtonsStyle;
            }
            set {
                if (this._settings.LiveInsertButtonsStyle != (int)value) {
                    this._settings.LiveInsertButtonsStyle = (int)value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("LiveInsertButtonsStyle");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets whether the output is shown for Live Insert
        /// </summary>
        public bool LiveInsertShowOutput {
            get {
                return this._settings.LiveInsertShowOutput;
            }
            set {
                if ((this._settings.LiveInsertShowOutput != value)) {
                    this._settings.LiveInsertShowOutput = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("LiveInsertShowOutput");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the size of the output of Live Insert
        /// </summary>
        public double LiveInsertOutputSize {
            get {
                return this._settings.LiveInsertOutputSize;
            }
            set {
                if ((this._settings.LiveInsertOutputSize != value)) {
                    this._settings.LiveInsertOutputSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("LiveInsertOutputSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the size of the list of Live Insert
        /// </summary>
        public double LiveInsertListSize {
            get {
                return this._settings.LiveInsertListSize;
            }
            set {
                if ((this._settings.LiveInsertListSize != value)) {
                    this._settings.LiveInsertListSize = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("LiveInsertListSize");
                }
            }
        }
        
        /// <summary>
        /// Gets and sets whether live insert hotkeys are enabled or not
        /// </summary>
        public bool LiveInsertEnableHotkeys {
            get {
                return this._settings.LiveInsertEnableHotkeys;
            }
            set {
                if ((this._settings.LiveInsertEnableHotkeys != value)) {
                    this._settings.LiveInsertEnableHotkeys = value;
                    this._settings.Save();
                    this.NotifyPropertyChanged("LiveInsertEnableHotkeys");
                }
            }
        }
    }
}
