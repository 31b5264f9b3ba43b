namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Library_UserControls_CommonControls_ViewLinkPanel : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources.Library.UserControls.CommonControls.ViewLinkPanel", typeof(Library_UserControls_CommonControls_ViewLinkPanel).Assembly));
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

        public static string NoVideoPlaceHolderImage {
            get {
                return ResourceManager.GetString("NoVideoPlaceHolderImage", _resourceCulture);
            }
        }
        
        public static string VideoPanelHeader {
            get {
                return ResourceManager.GetString("VideoPanelHeader", _resourceCulture);
            }
        }

        public class ResourceNames {
            public const string NoVideoPlaceHolderImage = "NoVideoPlaceHolderImage";
            public const string VideoPanelHeader = "VideoPanelHeader";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("NoVideoPlaceHolderImage", "VideoPanelHeader");
        }
    }
}
