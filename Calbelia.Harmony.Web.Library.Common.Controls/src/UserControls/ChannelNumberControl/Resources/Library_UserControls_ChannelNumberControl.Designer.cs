namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumber.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Library_UserControls_ChannelNumberControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumber.Resources.Library.UserControls.ChannelNumberControl", typeof(Library_UserControls_ChannelNumberControl).Assembly));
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

        public static string CommandDoesNotExist {
            get {
                return ResourceManager.GetString("CommandDoesNotExist", _resourceCulture);
            }
        }
        
        public static string StartsWithInvalidCharacter {
            get {
                return ResourceManager.GetString("StartsWithInvalidCharacter", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            public const string CommandDoesNotExist = "CommandDoesNotExist";
            public const string StartsWithInvalidCharacter = "StartsWithInvalidCharacter";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("CommandDoesNotExist", "StartsWithInvalidCharacter");
        }
    }
}
