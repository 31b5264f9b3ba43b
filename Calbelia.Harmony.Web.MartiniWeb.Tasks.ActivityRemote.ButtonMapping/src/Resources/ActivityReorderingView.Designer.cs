#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources {
    /// <summary>
    /// Localised texts of the ActivityReorderingView screen.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ActivityReorderingView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public ActivityReorderingView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView", typeof(ActivityReorderingView).Assembly));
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
        
        public static string ActivityNameAlreadyExistErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameAlreadyExistErrorMess", _resourceCulture);
            }
        }
        
        public static string ActivityNameShouldNotSameAsDeviceNameErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameShouldNotSameAsDeviceNameErrorMess", _resourceCulture);
            }
        }
        
        public static string ActivityNameShouldNotStartWithZeroErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameShouldNotStartWithZeroErrorMess", _resourceCulture);
            }
        }
        
        public static string EmptyActivityNameErrorMess {
            get {
                return ResourceManager.GetString("EmptyActivityNameErrorMess", _resourceCulture);
            }
        }
        
        public static string HelpId {
            get {
                return ResourceManager.GetString("HelpId", _resourceCulture);
            }
        }
        
        public static string RavenswoodHelpId {
            get {
                return ResourceManager.GetString("RavenswoodHelpId", _resourceCulture);
            }
        }
    }
}
