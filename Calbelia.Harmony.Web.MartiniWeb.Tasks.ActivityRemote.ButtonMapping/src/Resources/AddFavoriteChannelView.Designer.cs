#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources {
    /// <summary>
    /// Localised texts of the AddFavoriteChannelView screen.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AddFavoriteChannelView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public AddFavoriteChannelView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.AddFavoriteChannelView", typeof(AddFavoriteChannelView).Assembly));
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
        
        public static string Added {
            get {
                return ResourceManager.GetString("Added", _resourceCulture);
            }
        }
        
        public static string ChannelNameExist {
            get {
                return ResourceManager.GetString("ChannelNameExist", _resourceCulture);
            }
        }
        
        public static string CommandsTextOnRemote {
            get {
                return ResourceManager.GetString("CommandsTextOnRemote", _resourceCulture);
            }
        }
        
        public static string HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }
        
        public static string HelpDocumentGin {
            get {
                return ResourceManager.GetString("HelpDocumentGin", _resourceCulture);
            }
        }
        
        public static string HelpDocumentRavenswood {
            get {
                return ResourceManager.GetString("HelpDocumentRavenswood", _resourceCulture);
            }
        }
        
        public static string ImageFiles {
            get {
                return ResourceManager.GetString("ImageFiles", _resourceCulture);
            }
        }
        
        public static string ImageMaxSizeError {
            get {
                return ResourceManager.GetString("ImageMaxSizeError", _resourceCulture);
            }
        }
        
        public static string InvalidImage {
            get {
                return ResourceManager.GetString("InvalidImage", _resourceCulture);
            }
        }
    }
}
