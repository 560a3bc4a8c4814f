/*
 * Stores the application's user-scoped preferences through ApplicationSettingsBase. Each property
 * reads or writes a named entry through the string indexer and casts the boxed result to its
 * declared type. When nothing is stored yet, the string in DefaultSettingValueAttribute is
 * converted to that type. Setters change only the in-memory value. GlobalSettingsManager calls
 * Save after every change and runs Upgrade when UpgradeRequired is set, so code writing here
 * directly must call Save for a change to persist.
 */
namespace SportsDataInterface.Domain.Configuration {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.9.0.0")]
    internal sealed partial class GlobalSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// One instance is created when the type is first used. Synchronized returns it marked for
        /// synchronized access to its values.
        /// </summary>
        private static GlobalSettings defaultInstance = ((GlobalSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new GlobalSettings())));
        
        /// <summary>
        /// Every caller of Default shares this single instance, so a value set through one
        /// reference is visible through all others.
        /// </summary>
        public static GlobalSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Defaults to "default.srdi". The indexer key must match the property name exactly,
        /// because ApplicationSettingsBase looks values up by that name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("default.srdi")]
        public string ProjectName {
            get {
                return ((string)(this["ProjectName"]));
            }
            // Writing through the indexer changes only memory. Nothing reaches the user settings
            // file until Save is called.
            set {
                this["ProjectName"] = value;
            }
        }
        
        /// <summary>
        /// Kept as an int with default 0. GlobalSettingsManager casts it to TcpConnectionType on
        /// read and writes back (int)value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CgTcpConnectionType {
            get {
                return ((int)(this["CgTcpConnectionType"]));
            }
            set {
                this["CgTcpConnectionType"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, so a user with no stored settings starts with the flag set. The
        /// GlobalSettingsManager constructor then calls Upgrade, sets the flag to false and saves,
        /// so the upgrade step runs only while the stored flag is still true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "localhost". It is used together with CgTcpConnectionPort, and neither value
        /// is checked here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string CgTcpConnectionHost {
            get {
                return ((string)(this["CgTcpConnectionHost"]));
            }
            set {
                this["CgTcpConnectionHost"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 5000. Any int is accepted, with no range check against valid port numbers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int CgTcpConnectionPort {
            get {
                return ((int)(this["CgTcpConnectionPort"]));
            }
            set {
                this["CgTcpConnectionPort"] = value;
            }
        }
        
        /// <summary>
        /// Holds the CG service name string. GlobalSettingsManager saves and notifies only when the
        /// new string differs from the stored one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Intelligent Interface")]
        public string CgServiceName {
            get {
                return ((string)(this["CgServiceName"]));
            }
            set {
                this["CgServiceName"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "localhost" and is paired with GardadexTalkRemotePort.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string GardadexTalkRemoteHost {
            get {
                return ((string)(this["GardadexTalkRemoteHost"]));
            }
            set {
                this["GardadexTalkRemoteHost"] = value;
            }
        }
        
        /// <summary>
        /// The remote and local GardadexTalk ports default to different values, 7788 and 7789.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7788")]
        public int GardadexTalkRemotePort {
            get {
                return ((int)(this["GardadexTalkRemotePort"]));
            }
            set {
                this["GardadexTalkRemotePort"] = value;
            }
        }
        
        /// <summary>
        /// No check here keeps the local and remote ports distinct or inside the 0 to 65535 port
        /// range. Any int is stored as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7789")]
        public int GardadexTalkLocalPort {
            get {
                return ((int)(this["GardadexTalkLocalPort"]));
            }
            set {
                this["GardadexTalkLocalPort"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, so the compatibility flag is on unless a user turns it off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CgEnableLyricAutomationCompat {
            get {
                return ((bool)(this["CgEnableLyricAutomationCompat"]));
            }
            set {
                this["CgEnableLyricAutomationCompat"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty. It is one plain string, and GlobalSettingsManager passes it through
        /// unchanged, so any list format inside it is decided by its readers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreferredTeams {
            get {
                return ((string)(this["PreferredTeams"]));
            }
            set {
                this["PreferredTeams"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "localhost" and is paired with TvGraphicsEgcPort.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string TvGraphicsEgcHost {
            get {
                return ((string)(this["TvGraphicsEgcHost"]));
            }
            set {
                this["TvGraphicsEgcHost"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 5555. Like the other ports, it is an unchecked int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5555")]
        public int TvGraphicsEgcPort {
            get {
                return ((int)(this["TvGraphicsEgcPort"]));
            }
            set {
                this["TvGraphicsEgcPort"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GardadexTalkConvertUtf8 {
            get {
                return ((bool)(this["GardadexTalkConvertUtf8"]));
            }
            set {
                this["GardadexTalkConvertUtf8"] = value;
            }
        }
        
        /// <summary>
        /// Kept as an int with default 20. GlobalSettingsManager casts it to LiveInsertButtonsStyle
        /// on read and stores (int)value on write.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int LiveInsertButtonsStyle {
            get {
                return ((int)(this["LiveInsertButtonsStyle"]));
            }
            set {
                this["LiveInsertButtonsStyle"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CgReadPrimePageNumber {
            get {
                return ((bool)(this["CgReadPrimePageNumber"]));
            }
            set {
                this["CgReadPrimePageNumber"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CgEnableUtf8Unicode {
            get {
                return ((bool)(this["CgEnableUtf8Unicode"]));
            }
            set {
                this["CgEnableUtf8Unicode"] = value;
            }
        }
        
        /// <summary>
        /// Kept as an int with default 0. GlobalSettingsManager casts it to the CgEncoding enum and
        /// writes back (int)value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CgEncoding {
            get {
                return ((int)(this["CgEncoding"]));
            }
            set {
                this["CgEncoding"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CgPrioritizeTabIndex {
            get {
                return ((bool)(this["CgPrioritizeTabIndex"]));
            }
            set {
                this["CgPrioritizeTabIndex"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LiveInsertShowOutput {
            get {
                return ((bool)(this["LiveInsertShowOutput"]));
            }
            set {
                this["LiveInsertShowOutput"] = value;
            }
        }
        
        /// <summary>
        /// The default "300" is parsed to the double 300.0 when nothing is stored.
        /// GlobalSettingsManager compares with != before saving, so assigning the same number
        /// causes no save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double LiveInsertListSize {
            get {
                return ((double)(this["LiveInsertListSize"]));
            }
            set {
                this["LiveInsertListSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 300.0, parsed from the attribute string in the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double LiveInsertOutputSize {
            get {
                return ((double)(this["LiveInsertOutputSize"]));
            }
            set {
                this["LiveInsertOutputSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LiveInsertEnableHotkeys {
            get {
                return ((bool)(this["LiveInsertEnableHotkeys"]));
            }
            set {
                this["LiveInsertEnableHotkeys"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 350.0, the only list size whose default is not 300.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("350")]
        public double PageSetupListSize {
            get {
                return ((double)(this["PageSetupListSize"]));
            }
            set {
                this["PageSetupListSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 300.0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double ReportListSize {
            get {
                return ((double)(this["ReportListSize"]));
            }
            set {
                this["ReportListSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 300.0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double ScriptListSize {
            get {
                return ((double)(this["ScriptListSize"]));
            }
            set {
                this["ScriptListSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 300.0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double PageSetupConsoleSize {
            get {
                return ((double)(this["PageSetupConsoleSize"]));
            }
            set {
                this["PageSetupConsoleSize"] = value;
            }
        }
    }
}
