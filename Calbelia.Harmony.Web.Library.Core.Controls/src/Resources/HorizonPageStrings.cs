/*
 * Serves five page strings from the HorizonPageStrings resource set as static properties, all read
 * through one lazily created ResourceManager and the shared static Culture. PercentageFormatText
 * is the only string with a Format helper, which fills its {0} slot. ResourceUpdated passes all
 * five property names to the inherited RaisePropertyChanged.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Library.Core.Controls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HorizonPageStrings : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public HorizonPageStrings() {
        }

        /// <summary>
        /// CompareExchange installs a lock object only while the field is null, so threads racing
        /// here all get the same instance back.
        /// </summary>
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
                // The field is checked once without the lock for speed, and again inside it so
                // that only one manager is built.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Core.Controls.Resources.HorizonPageStrings", typeof(HorizonPageStrings).Assembly));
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
        
        public static string LoadCoreText {
            get {
                return ResourceManager.GetString("LoadCoreText", _resourceCulture);
            }
        }
        
        public static string LoadInfoText {
            get {
                return ResourceManager.GetString("LoadInfoText", _resourceCulture);
            }
        }
        
        public static string LoadUIText {
            get {
                return ResourceManager.GetString("LoadUIText", _resourceCulture);
            }
        }
        
        /// <summary>
        /// PercentageFormatTextFormat uses the string stored under this key as a composite format
        /// string.
        /// </summary>
        public static string PercentageFormatText {
            get {
                return ResourceManager.GetString("PercentageFormatText", _resourceCulture);
            }
        }
        
        public static string SignoutText {
            get {
                return ResourceManager.GetString("SignoutText", _resourceCulture);
            }
        }

        /// <summary>
        /// This call must list every property above. A name left out here is not passed to
        /// RaisePropertyChanged.
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(ResourceNames.LoadCoreText, ResourceNames.LoadInfoText, ResourceNames.LoadUIText, ResourceNames.PercentageFormatText, ResourceNames.SignoutText);
        }

        /// <summary>
        /// Example: if PercentageFormatText were "{0}%", PercentageFormatTextFormat(42) would
        /// return "42%". A value of 42.5 would format with the Culture's decimal separator. A
        /// missing resource gives a null format, and string.Format then throws.
        /// </summary>
        public static string PercentageFormatTextFormat(object arg0) {
            return string.Format(_resourceCulture, PercentageFormatText, arg0);
        }

        public class ResourceNames {
            public const string LoadCoreText = "LoadCoreText";
            public const string LoadInfoText = "LoadInfoText";
            public const string LoadUIText = "LoadUIText";
            public const string PercentageFormatText = "PercentageFormatText";
            public const string SignoutText = "SignoutText";
        }
    }
}
