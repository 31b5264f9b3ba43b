/*
 * Serves the error-message strings keyed HP1001 through HP2001 from the HPErrorMessages resource
 * set, one static property per key. Every property reads through a single ResourceManager that is
 * built under a lock on first access. Every property also passes the shared static Culture, so
 * setting Culture once switches all messages at their next read. ResourceUpdated on an instance
 * passes all 24 property names to the inherited RaisePropertyChanged. The nested ResourceNames
 * constants give callers those same names as compile-time strings.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Library.Core.Controls.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HPErrorMessages : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public HPErrorMessages() {
        }

        /// <summary>
        /// Lazily creates the object that the ResourceManager getter locks on.
        /// Interlocked.CompareExchange stores a new object only while the field is still null. If
        /// two threads race, one object is discarded, and both read back and lock the same
        /// instance.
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
                // The outer null test avoids taking the lock on every string read once the manager
                // exists. The inner test under the lock stops two threads that both passed the
                // outer test from each building a manager.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            // The base name has to equal the manifest name of the embedded
                            // resources in this assembly. A mismatch shows up only when GetString
                            // is first called, as a missing-resource exception.
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Core.Controls.Resources.HPErrorMessages", typeof(HPErrorMessages).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        /// Static and shared by every property of this class. Null is allowed and makes lookups
        /// fall back to the current UI culture. The setter only assigns the field, so bound views
        /// see a change only after ResourceUpdated runs.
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
        
        /// <summary>
        /// Each HP property looks up the key equal to its own name. GetString returns null when
        /// neither the requested culture nor any fallback culture has that key.
        /// </summary>
        public static string HP1001 {
            get {
                return ResourceManager.GetString("HP1001", _resourceCulture);
            }
        }
        
        public static string HP1002 {
            get {
                return ResourceManager.GetString("HP1002", _resourceCulture);
            }
        }
        
        public static string HP1003 {
            get {
                return ResourceManager.GetString("HP1003", _resourceCulture);
            }
        }
        
        public static string HP1004 {
            get {
                return ResourceManager.GetString("HP1004", _resourceCulture);
            }
        }
        
        public static string HP1005 {
            get {
                return ResourceManager.GetString("HP1005", _resourceCulture);
            }
        }
        
        public static string HP1006 {
            get {
                return ResourceManager.GetString("HP1006", _resourceCulture);
            }
        }
        
        public static string HP1007 {
            get {
                return ResourceManager.GetString("HP1007", _resourceCulture);
            }
        }
        
        public static string HP1008 {
            get {
                return ResourceManager.GetString("HP1008", _resourceCulture);
            }
        }
        
        public static string HP1009 {
            get {
                return ResourceManager.GetString("HP1009", _resourceCulture);
            }
        }
        
        public static string HP1010 {
            get {
                return ResourceManager.GetString("HP1010", _resourceCulture);
            }
        }
        
        public static string HP1012 {
            get {
                return ResourceManager.GetString("HP1012", _resourceCulture);
            }
        }
        
        public static string HP1020 {
            get {
                return ResourceManager.GetString("HP1020", _resourceCulture);
            }
        }
        
        public static string HP1021 {
            get {
                return ResourceManager.GetString("HP1021", _resourceCulture);
            }
        }
        
        public static string HP1030 {
            get {
                return ResourceManager.GetString("HP1030", _resourceCulture);
            }
        }
        
        public static string HP1031 {
            get {
                return ResourceManager.GetString("HP1031", _resourceCulture);
            }
        }
        
        public static string HP1032 {
            get {
                return ResourceManager.GetString("HP1032", _resourceCulture);
            }
        }
        
        public static string HP1033 {
            get {
                return ResourceManager.GetString("HP1033", _resourceCulture);
            }
        }
        
        public static string HP1034 {
            get {
                return ResourceManager.GetString("HP1034", _resourceCulture);
            }
        }
        
        public static string HP1035 {
            get {
                return ResourceManager.GetString("HP1035", _resourceCulture);
            }
        }
        
        public static string HP1036 {
            get {
                return ResourceManager.GetString("HP1036", _resourceCulture);
            }
        }
        
        public static string HP1037 {
            get {
                return ResourceManager.GetString("HP1037", _resourceCulture);
            }
        }
        
        public static string HP1038 {
            get {
                return ResourceManager.GetString("HP1038", _resourceCulture);
            }
        }
        
        /// <summary>
        /// HP2000 and HP2001 follow the same pattern. The numbers serve only as keys, and the class
        /// attaches no grouping or meaning to them.
        /// </summary>
        public static string HP2000 {
            get {
                return ResourceManager.GetString("HP2000", _resourceCulture);
            }
        }
        
        public static string HP2001 {
            get {
                return ResourceManager.GetString("HP2001", _resourceCulture);
            }
        }

        /// <summary>
        /// The argument list is kept in step with the properties by hand. A key added as a property
        /// but left out here is not passed on when resources are updated. The 24 names cover every
        /// property from HP1001 to HP2001.
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(ResourceNames.HP1001, ResourceNames.HP1002, ResourceNames.HP1003, ResourceNames.HP1004, ResourceNames.HP1005, ResourceNames.HP1006, ResourceNames.HP1007, ResourceNames.HP1008, ResourceNames.HP1009, ResourceNames.HP1010,
                ResourceNames.HP1012, ResourceNames.HP1020, ResourceNames.HP1021, ResourceNames.HP1030, ResourceNames.HP1031, ResourceNames.HP1032, ResourceNames.HP1033, ResourceNames.HP1034, ResourceNames.HP1035, ResourceNames.HP1036, ResourceNames.HP1037,
                ResourceNames.HP1038, ResourceNames.HP2000, ResourceNames.HP2001);
        }

        /// <summary>
        /// Each constant's value equals its constant name and the matching property name. It can
        /// therefore serve both as the resource key and as a property-change name.
        /// </summary>
        public class ResourceNames {
            public const string HP1001 = "HP1001";
            public const string HP1002 = "HP1002";
            public const string HP1003 = "HP1003";
            public const string HP1004 = "HP1004";
            public const string HP1005 = "HP1005";
            public const string HP1006 = "HP1006";
            public const string HP1007 = "HP1007";
            public const string HP1008 = "HP1008";
            public const string HP1009 = "HP1009";
            public const string HP1010 = "HP1010";
            public const string HP1012 = "HP1012";
            public const string HP1020 = "HP1020";
            public const string HP1021 = "HP1021";
            public const string HP1030 = "HP1030";
            public const string HP1031 = "HP1031";
            public const string HP1032 = "HP1032";
            public const string HP1033 = "HP1033";
            public const string HP1034 = "HP1034";
            public const string HP1035 = "HP1035";
            public const string HP1036 = "HP1036";
            public const string HP1037 = "HP1037";
            public const string HP1038 = "HP1038";
            public const string HP2000 = "HP2000";
            public const string HP2001 = "HP2001";
        }
    }
}
