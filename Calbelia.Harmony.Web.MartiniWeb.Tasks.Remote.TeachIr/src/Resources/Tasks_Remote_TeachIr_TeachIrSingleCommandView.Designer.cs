namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_TeachIr_TeachIrSingleCommandView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {

        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Remote_TeachIr_TeachIrSingleCommandView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.R" +
                                    "esources.Tasks.Remote.TeachIr.TeachIrSingleCommandView", typeof(Tasks_Remote_TeachIr_TeachIrSingleCommandView).Assembly));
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

        public static string Header {
            get {
                return ResourceManager.GetString("Header", _resourceCulture);
            }
        }

        public static string HeaderInput {
            get {
                return ResourceManager.GetString("HeaderInput", _resourceCulture);
            }
        }

        public static string HeaderFormat(object arg0) {
            return string.Format(_resourceCulture, Header, new object[] {arg0});
        }

        public static string HeaderInputFormat(object arg0) {
            return string.Format(_resourceCulture, HeaderInput, new object[] {arg0});
        }
    }
}
