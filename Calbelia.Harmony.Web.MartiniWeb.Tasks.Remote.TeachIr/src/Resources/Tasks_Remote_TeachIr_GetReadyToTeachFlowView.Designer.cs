namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_TeachIr_GetReadyToTeachFlowView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {

        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Remote_TeachIr_GetReadyToTeachFlowView() {
        }

        public static object InternalSyncObject {
            get {
                if (_internalSyncObject == null) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr." +
                                    "Resources.Tasks.Remote.TeachIr.GetReadyToTeachFlowView", typeof(Tasks_Remote_TeachIr_GetReadyToTeachFlowView).Assembly));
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

        public static string HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        public static string HelpDocumentForPimento {
            get {
                return ResourceManager.GetString("HelpDocumentForPimento", _resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        public static string TitleDeviceVersion {
            get {
                return ResourceManager.GetString("TitleDeviceVersion", _resourceCulture);
            }
        }

        public static string TitleFixDevice {
            get {
                return ResourceManager.GetString("TitleFixDevice", _resourceCulture);
            }
        }
    }
}
