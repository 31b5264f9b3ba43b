namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Library_UserControls_CommonControls_DragDropActionsDataGrid : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources.Library.UserControls.CommonControls.DragDropActionsDataGrid", typeof(Library_UserControls_CommonControls_DragDropActionsDataGrid).Assembly));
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

        public static string ChannelNumberCaption {
            get {
                return ResourceManager.GetString("ChannelNumberCaption", _resourceCulture);
            }
        }
        
        public static string DelayDescription {
            get {
                return ResourceManager.GetString("DelayDescription", _resourceCulture);
            }
        }
        
        public static string DurationUnit {
            get {
                return ResourceManager.GetString("DurationUnit", _resourceCulture);
            }
        }
        
        public static string Entertainment {
            get {
                return ResourceManager.GetString("Entertainment", _resourceCulture);
            }
        }
        
        public static string HomeControl {
            get {
                return ResourceManager.GetString("HomeControl", _resourceCulture);
            }
        }
        
        public static string IRCommandCaption {
            get {
                return ResourceManager.GetString("IRCommandCaption", _resourceCulture);
            }
        }
        
        public static string SelectDeviceCaption {
            get {
                return ResourceManager.GetString("SelectDeviceCaption", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            public const string ChannelNumberCaption = "ChannelNumberCaption";
            public const string DelayDescription = "DelayDescription";
            public const string DurationUnit = "DurationUnit";
            public const string Entertainment = "Entertainment";
            public const string HomeControl = "HomeControl";
            public const string IRCommandCaption = "IRCommandCaption";
            public const string SelectDeviceCaption = "SelectDeviceCaption";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("ChannelNumberCaption", "DelayDescription", "DurationUnit", "Entertainment", "HomeControl", "IRCommandCaption", "SelectDeviceCaption");
        }
    }
}
