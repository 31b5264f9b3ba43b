namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class RemoteDisconnectedAlert : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources.RemoteDisconnectedAlert", typeof(RemoteDisconnectedAlert).Assembly));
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

        public static string ConnectHarmonyLinkInstructions {
            get {
                return ResourceManager.GetString("ConnectHarmonyLinkInstructions", _resourceCulture);
            }
        }

        public static string ConnectHarmonyLinkTitle {
            get {
                return ResourceManager.GetString("ConnectHarmonyLinkTitle", _resourceCulture);
            }
        }

        public static string ConnectHubHeader {
            get {
                return ResourceManager.GetString("ConnectHubHeader", _resourceCulture);
            }
        }

        public static string ConnectHubInstructions {
            get {
                return ResourceManager.GetString("ConnectHubInstructions", _resourceCulture);
            }
        }

        public static string ConnectHubText {
            get {
                return ResourceManager.GetString("ConnectHubText", _resourceCulture);
            }
        }

        public static string ConnectHubTitle {
            get {
                return ResourceManager.GetString("ConnectHubTitle", _resourceCulture);
            }
        }

        public static string ConnectRemoteInstructions {
            get {
                return ResourceManager.GetString("ConnectRemoteInstructions", _resourceCulture);
            }
        }

        public static string ConnectRemoteTitle {
            get {
                return ResourceManager.GetString("ConnectRemoteTitle", _resourceCulture);
            }
        }

        public static string ConnectHubInstructionsFormat(object arg0) {
            return string.Format(_resourceCulture, ConnectHubInstructions, arg0);
        }

        public static string ConnectHubTitleFormat(object arg0) {
            return string.Format(_resourceCulture, ConnectHubTitle, arg0);
        }

        public class ResourceNames {
            public const string ConnectHarmonyLinkInstructions = "ConnectHarmonyLinkInstructions";
            public const string ConnectHarmonyLinkTitle = "ConnectHarmonyLinkTitle";
            public const string ConnectHubHeader = "ConnectHubHeader";
            public const string ConnectHubInstructions = "ConnectHubInstructions";
            public const string ConnectHubText = "ConnectHubText";
            public const string ConnectHubTitle = "ConnectHubTitle";
            public const string ConnectRemoteInstructions = "ConnectRemoteInstructions";
            public const string ConnectRemoteTitle = "ConnectRemoteTitle";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("ConnectHarmonyLinkInstructions", "ConnectHarmonyLinkTitle", "ConnectHubHeader", "ConnectHubInstructions", "ConnectHubText", "ConnectHubTitle", "ConnectRemoteInstructions", "ConnectRemoteTitle");
        }
    }
}
