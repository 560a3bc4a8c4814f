namespace SportsDataInterface.Plugins.RenlavanNba.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenlavanNbaApiKey {
            get {
                return ((string)(this["RenlavanNbaApiKey"]));
            }
            set {
                this["RenlavanNbaApiKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("production")]
        public string RenlavanNbaApiKeyType {
            get {
                return ((string)(this["RenlavanNbaApiKeyType"]));
            }
            set {
                this["RenlavanNbaApiKeyType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenlavanWnbaApiKey {
            get {
                return ((string)(this["RenlavanWnbaApiKey"]));
            }
            set {
                this["RenlavanWnbaApiKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("production")]
        public string RenlavanWnbaApiKeyType {
            get {
                return ((string)(this["RenlavanWnbaApiKeyType"]));
            }
            set {
                this["RenlavanWnbaApiKeyType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenlavanNbdlApiKey {
            get {
                return ((string)(this["RenlavanNbdlApiKey"]));
            }
            set {
                this["RenlavanNbdlApiKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("production")]
        public string RenlavanNbdlApiKeyType {
            get {
                return ((string)(this["RenlavanNbdlApiKeyType"]));
            }
            set {
                this["RenlavanNbdlApiKeyType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableNgss {
            get {
                return ((bool)(this["EnableNgss"]));
            }
            set {
                this["EnableNgss"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableNbdlFreeThrowRule {
            get {
                return ((bool)(this["EnableNbdlFreeThrowRule"]));
            }
            set {
                this["EnableNbdlFreeThrowRule"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NgssAuthorizationKey {
            get {
                return ((string)(this["NgssAuthorizationKey"]));
            }
            set {
                this["NgssAuthorizationKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NgssTestUri {
            get {
                return ((string)(this["NgssTestUri"]));
            }
            set {
                this["NgssTestUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NgssTestGameId {
            get {
                return ((string)(this["NgssTestGameId"]));
            }
            set {
                this["NgssTestGameId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NgssReadPlayerPositions {
            get {
                return ((bool)(this["NgssReadPlayerPositions"]));
            }
            set {
                this["NgssReadPlayerPositions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NgssEndPointId {
            get {
                return ((string)(this["NgssEndPointId"]));
            }
            set {
                this["NgssEndPointId"] = value;
            }
        }
        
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
    }
}
