namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Library_UserControls_CommonControls_StepNumberToStepStringConverter : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private static object _internalSyncObject;

        public static object InternalSyncObject {
            get {
                if (_internalSyncObject == null) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources.Library.UserControls.CommonControls.StepNumberToStepStringConverter", typeof(Library_UserControls_CommonControls_StepNumberToStepStringConverter).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string AddActivityTextForPimento {
            get {
                return ResourceManager.GetString("AddActivityTextForPimento", _resourceCulture);
            }
        }
        
        public static string AddYourActivities {
            get {
                return ResourceManager.GetString("AddYourActivities", _resourceCulture);
            }
        }
        
        public static string AddYourDevices {
            get {
                return ResourceManager.GetString("AddYourDevices", _resourceCulture);
            }
        }
        
        public static string AddYourFavoriteChannel {
            get {
                return ResourceManager.GetString("AddYourFavoriteChannel", _resourceCulture);
            }
        }
        
        public static string AssignActivitiesToButtons {
            get {
                return ResourceManager.GetString("AssignActivitiesToButtons", _resourceCulture);
            }
        }
        
        public static string CollectYourModelNumbers {
            get {
                return ResourceManager.GetString("CollectYourModelNumbers", _resourceCulture);
            }
        }
        
        public static string ConfigureWatchTV {
            get {
                return ResourceManager.GetString("ConfigureWatchTV", _resourceCulture);
            }
        }
        
        public static string CustomizeActivityButtons {
            get {
                return ResourceManager.GetString("CustomizeActivityButtons", _resourceCulture);
            }
        }
        
        public static string DeviceMappingText {
            get {
                return ResourceManager.GetString("DeviceMappingText", _resourceCulture);
            }
        }
        
        public static string FavoritesHeader {
            get {
                return ResourceManager.GetString("FavoritesHeader", _resourceCulture);
            }
        }
        
        public static string HarmonyLinkInstructions {
            get {
                return ResourceManager.GetString("HarmonyLinkInstructions", _resourceCulture);
            }
        }
        
        public static string NameSpriteHub {
            get {
                return ResourceManager.GetString("NameSpriteHub", _resourceCulture);
            }
        }
        
        public static string OrganizeYourFavoriteChannel {
            get {
                return ResourceManager.GetString("OrganizeYourFavoriteChannel", _resourceCulture);
            }
        }
        
        public static string SetupKeyboardAndTouchpad {
            get {
                return ResourceManager.GetString("SetupKeyboardAndTouchpad", _resourceCulture);
            }
        }
        
        public static string SetupYourTVSeriesProvider {
            get {
                return ResourceManager.GetString("SetupYourTVSeriesProvider", _resourceCulture);
            }
        }
        
        public static string SetupYourWiFiConnection {
            get {
                return ResourceManager.GetString("SetupYourWiFiConnection", _resourceCulture);
            }
        }
        
        public static string StepText {
            get {
                return ResourceManager.GetString("StepText", _resourceCulture);
            }
        }
        
        public static string SwitchToMobileSetup {
            get {
                return ResourceManager.GetString("SwitchToMobileSetup", _resourceCulture);
            }
        }
        
        public static string SyncYourAccountToYourHarmonyLinkAndSnapple {
            get {
                return ResourceManager.GetString("SyncYourAccountToYourHarmonyLinkAndSnapple", _resourceCulture);
            }
        }
        
        public static string SyncYourRemote {
            get {
                return ResourceManager.GetString("SyncYourRemote", _resourceCulture);
            }
        }

        public class ResourceNames {
            public const string AddActivityTextForPimento = "AddActivityTextForPimento";
            public const string AddYourActivities = "AddYourActivities";
            public const string AddYourDevices = "AddYourDevices";
            public const string AddYourFavoriteChannel = "AddYourFavoriteChannel";
            public const string AssignActivitiesToButtons = "AssignActivitiesToButtons";
            public const string CollectYourModelNumbers = "CollectYourModelNumbers";
            public const string ConfigureWatchTV = "ConfigureWatchTV";
            public const string CustomizeActivityButtons = "CustomizeActivityButtons";
            public const string DeviceMappingText = "DeviceMappingText";
            public const string FavoritesHeader = "FavoritesHeader";
            public const string HarmonyLinkInstructions = "HarmonyLinkInstructions";
            public const string NameSpriteHub = "NameSpriteHub";
            public const string OrganizeYourFavoriteChannel = "OrganizeYourFavoriteChannel";
            public const string SetupKeyboardAndTouchpad = "SetupKeyboardAndTouchpad";
            public const string SetupYourTVSeriesProvider = "SetupYourTVSeriesProvider";
            public const string SetupYourWiFiConnection = "SetupYourWiFiConnection";
            public const string StepText = "StepText";
            public const string SwitchToMobileSetup = "SwitchToMobileSetup";
            public const string SyncYourAccountToYourHarmonyLinkAndSnapple = "SyncYourAccountToYourHarmonyLinkAndSnapple";
            public const string SyncYourRemote = "SyncYourRemote";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("AddActivityTextForPimento", "AddYourActivities", "AddYourDevices", "AddYourFavoriteChannel", "AssignActivitiesToButtons", "CollectYourModelNumbers", "ConfigureWatchTV", "CustomizeActivityButtons", "DeviceMappingText", "FavoritesHeader", "HarmonyLinkInstructions", "NameSpriteHub", "OrganizeYourFavoriteChannel", "SetupKeyboardAndTouchpad", "SetupYourTVSeriesProvider", "SetupYourWiFiConnection", "StepText", "SwitchToMobileSetup", "SyncYourAccountToYourHarmonyLinkAndSnapple", "SyncYourRemote");
        }
        
        public static string StepTextFormat(object arg0, object arg1, object arg2) {
            return string.Format(_resourceCulture, StepText, arg0, arg1, arg2);
        }
    }
}
