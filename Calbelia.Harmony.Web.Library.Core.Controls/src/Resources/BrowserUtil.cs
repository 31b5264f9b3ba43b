/*
 * Serves the two strings of the BrowserUtil resource set as static properties, all read through
 * one ResourceManager that is built on first use and then shared. Each getter passes the static
 * Culture. A null Culture lets the ResourceManager fall back to the current UI culture. The Format
 * helpers fill slot {0} of a fetched string under that same culture. ResourceUpdated, on an
 * instance, hands both property names to the inherited RaisePropertyChanged.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Library.Core.Controls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class BrowserUtil : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public BrowserUtil() {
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
                // Double-checked. The unlocked test skips locking once the manager exists. The
                // second test, inside the lock, stops two threads that both saw null from each
                // building a manager.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            // The base name must equal the manifest name of the embedded resources
                            // in this assembly, or the first GetString call fails with a
                            // missing-resource exception.
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Core.Controls.Resources.BrowserUtil", typeof(BrowserUtil).Assembly));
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
        
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        public static string VideoNotSupportedOnBrowserText {
            get {
                return ResourceManager.GetString("VideoNotSupportedOnBrowserText", _resourceCulture);
            }
        }

        public override void ResourceUpdated() {
            // The ResourceNames constants equal the property names, so any string property added
            // above must also be added to this call.
            this.RaisePropertyChanged(ResourceNames.HeaderText, ResourceNames.VideoNotSupportedOnBrowserText);
        }

        public static string HeaderTextFormat(object arg0) {
            // Example: if HeaderText were "Hello {0}", HeaderTextFormat(5) would return "Hello 5".
            // A key with no resource gives a null format string, and string.Format then throws.
            return string.Format(_resourceCulture, HeaderText, arg0);
        }
        public static string VideoNotSupportedOnBrowserTextFormat(object arg0) {
            return string.Format(_resourceCulture, VideoNotSupportedOnBrowserText, arg0);
        }

        public class ResourceNames {
            public const string HeaderText = "HeaderText";
            public const string VideoNotSupportedOnBrowserText = "VideoNotSupportedOnBrowserText";
        }
    }
}
