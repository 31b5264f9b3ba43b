namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    
    public class Tasks_Dashboard_Main_HarmonyLinkSyncUserControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_HarmonyLinkSyncUserControl() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.HarmonyLinkSyncUserControl", typeof(Tasks_Dashboard_Main_HarmonyLinkSyncUserControl).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string ChangesMade {
            get {
                return ResourceManager.GetString("ChangesMade", _resourceCulture);
            }
        }
        
        public static string InSync {
            get {
                return ResourceManager.GetString("InSync", _resourceCulture);
            }
        }
        
        public static string LastSync {
            get {
                return ResourceManager.GetString("LastSync", _resourceCulture);
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", _resourceCulture);
            }
        }
        
        public static string MinsText {
            get {
                return ResourceManager.GetString("MinsText", _resourceCulture);
            }
        }
        
        public static string NoAccountChanges {
            get {
                return ResourceManager.GetString("NoAccountChanges", _resourceCulture);
            }
        }
        
        public static string RemoteIsConnected {
            get {
                return ResourceManager.GetString("RemoteIsConnected", _resourceCulture);
            }
        }
        
        public static string Sync {
            get {
                return ResourceManager.GetString("Sync", _resourceCulture);
            }
        }
        
        public static string SyncNeededTooltip {
            get {
                return ResourceManager.GetString("SyncNeededTooltip", _resourceCulture);
            }
        }
        
        public static string SyncNeededTooltip_HarmonyLink {
            get {
                return ResourceManager.GetString("SyncNeededTooltip_HarmonyLink", _resourceCulture);
            }
        }
        
        public static string TodayText {
            get {
                return ResourceManager.GetString("TodayText", _resourceCulture);
            }
        }
        
        public static string ZeroDevicesText {
            get {
                return ResourceManager.GetString("ZeroDevicesText", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged("ChangesMade", "InSync", "LastSync", "LearnMore", "MinsText", "NoAccountChanges", "RemoteIsConnected", "Sync", "SyncNeededTooltip", "SyncNeededTooltip_HarmonyLink", "TodayText", "ZeroDevicesText");
        }
        
        public static string MinsTextFormat(object arg0) {
            return string.Format(_resourceCulture, MinsText, arg0);
        }
        
        public static string RemoteIsConnectedFormat(object arg0) {
            return string.Format(_resourceCulture, RemoteIsConnected, arg0);
        }
        
        public static string TodayTextFormat(object arg0) {
            return string.Format(_resourceCulture, TodayText, arg0);
        }
        
        public class ResourceNames {
            
            public const string ChangesMade = "ChangesMade";

            public const string InSync = "InSync";

            public const string LastSync = "LastSync";

            public const string LearnMore = "LearnMore";

            public const string MinsText = "MinsText";

            public const string NoAccountChanges = "NoAccountChanges";

            public const string RemoteIsConnected = "RemoteIsConnected";

            public const string Sync = "Sync";

            public const string SyncNeededTooltip = "SyncNeededTooltip";

            public const string SyncNeededTooltip_HarmonyLink = "SyncNeededTooltip_HarmonyLink";

            public const string TodayText = "TodayText";

            public const string ZeroDevicesText = "ZeroDevicesText";

            public ResourceNames()
            {
            }
        }
    }
}
