#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources {
    /// <summary>
    /// Localised texts of the favourite channels screens: the channel number warnings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class FavoriteChannelsView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public FavoriteChannelsView() {
        }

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
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.FavoriteChannelsView", typeof(FavoriteChannelsView).Assembly));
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
        
        public static string EmptyChannelNumber {
            get {
                return ResourceManager.GetString("EmptyChannelNumber", _resourceCulture);
            }
        }
        
        public static string StartsWithInvalidCharacter {
            get {
                return ResourceManager.GetString("StartsWithInvalidCharacter", _resourceCulture);
            }
        }
    }
}
