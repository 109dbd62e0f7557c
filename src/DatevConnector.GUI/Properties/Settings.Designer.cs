namespace DatevConnector.GUI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SettingsNeedUpgrade {
            get {
                return ((bool)(this["SettingsNeedUpgrade"]));
            }
            set {
                this["SettingsNeedUpgrade"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StarfaceAddress {
            get {
                return ((string)(this["StarfaceAddress"]));
            }
            set {
                this["StarfaceAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StarfacePort {
            get {
                return ((string)(this["StarfacePort"]));
            }
            set {
                this["StarfacePort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StarfaceLogin {
            get {
                return ((string)(this["StarfaceLogin"]));
            }
            set {
                this["StarfaceLogin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StarfacePassword {
            get {
                return ((string)(this["StarfacePassword"]));
            }
            set {
                this["StarfacePassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HttpsPort {
            get {
                return ((string)(this["HttpsPort"]));
            }
            set {
                this["HttpsPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DialPrefix {
            get {
                return ((string)(this["DialPrefix"]));
            }
            set {
                this["DialPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CountryPrefix {
            get {
                return ((string)(this["CountryPrefix"]));
            }
            set {
                this["CountryPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoSendCallToDatev {
            get {
                return ((bool)(this["AutoSendCallToDatev"]));
            }
            set {
                this["AutoSendCallToDatev"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSendCallOnlyOnSddMatch {
            get {
                return ((bool)(this["AutoSendCallOnlyOnSddMatch"]));
            }
            set {
                this["AutoSendCallOnlyOnSddMatch"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSendCallOnlyOnExternal {
            get {
                return ((bool)(this["AutoSendCallOnlyOnExternal"]));
            }
            set {
                this["AutoSendCallOnlyOnExternal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSendCallOnlyOnAnswered {
            get {
                return ((bool)(this["AutoSendCallOnlyOnAnswered"]));
            }
            set {
                this["AutoSendCallOnlyOnAnswered"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OpenCallWindow {
            get {
                return ((bool)(this["OpenCallWindow"]));
            }
            set {
                this["OpenCallWindow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenCallWindowOnAnswer {
            get {
                return ((bool)(this["OpenCallWindowOnAnswer"]));
            }
            set {
                this["OpenCallWindowOnAnswer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowSendingFromCallWindow {
            get {
                return ((bool)(this["AllowSendingFromCallWindow"]));
            }
            set {
                this["AllowSendingFromCallWindow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrioritizeSdd {
            get {
                return ((bool)(this["PrioritizeSdd"]));
            }
            set {
                this["PrioritizeSdd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IgnoreInternalCalls {
            get {
                return ((bool)(this["IgnoreInternalCalls"]));
            }
            set {
                this["IgnoreInternalCalls"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ResetCallTimeOnTransfer {
            get {
                return ((bool)(this["ResetCallTimeOnTransfer"]));
            }
            set {
                this["ResetCallTimeOnTransfer"] = value;
            }
        }
    }
}
