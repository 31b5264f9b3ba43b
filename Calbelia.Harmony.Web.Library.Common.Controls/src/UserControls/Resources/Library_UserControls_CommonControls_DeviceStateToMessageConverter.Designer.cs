namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Library_UserControls_CommonControls_DeviceStateToMessageConverter : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources.Library.UserControls.CommonControls.DeviceStateToMessageConverter", typeof(Library_UserControls_CommonControls_DeviceStateToMessageConverter).Assembly));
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

        public static string FixedStateText {
            get {
                return ResourceManager.GetString("FixedStateText", _resourceCulture);
            }
        }
        
        public static string IncorrectModelNumberText {
            get {
                return ResourceManager.GetString("IncorrectModelNumberText", _resourceCulture);
            }
        }
        
        public static string MulticodeDeviceText {
            get {
                return ResourceManager.GetString("MulticodeDeviceText", _resourceCulture);
            }
        }
        
        public static string SkippedStateText {
            get {
                return ResourceManager.GetString("SkippedStateText", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            public const string FixedStateText = "FixedStateText";
            public const string IncorrectModelNumberText = "IncorrectModelNumberText";
            public const string MulticodeDeviceText = "MulticodeDeviceText";
            public const string SkippedStateText = "SkippedStateText";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("FixedStateText", "IncorrectModelNumberText", "MulticodeDeviceText", "SkippedStateText");
        }
    }
}
