namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.: the groups control's texts.
    /// </summary>
    public class GroupControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public GroupControl() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    global::System.Threading.Interlocked.CompareExchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.GroupControl", typeof(GroupControl).Assembly), null);
                }
                return _resourceManager;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string AddGroupHeader {
            get {
                return ResourceManager.GetString("AddGroupHeader", _resourceCulture);
            }
        }

        public static string AddGroupTitle {
            get {
                return ResourceManager.GetString("AddGroupTitle", _resourceCulture);
            }
        }

        public static string BlindText {
            get {
                return ResourceManager.GetString("BlindText", _resourceCulture);
            }
        }

        public static string BlindsText {
            get {
                return ResourceManager.GetString("BlindsText", _resourceCulture);
            }
        }

        public static string DeleteGroupInfo {
            get {
                return ResourceManager.GetString("DeleteGroupInfo", _resourceCulture);
            }
        }

        public static string DeleteGroupTitle {
            get {
                return ResourceManager.GetString("DeleteGroupTitle", _resourceCulture);
            }
        }

        public static string EditGroupTitle {
            get {
                return ResourceManager.GetString("EditGroupTitle", _resourceCulture);
            }
        }

        public static string LightText {
            get {
                return ResourceManager.GetString("LightText", _resourceCulture);
            }
        }

        public static string LightsText {
            get {
                return ResourceManager.GetString("LightsText", _resourceCulture);
            }
        }

        public static string PlugText {
            get {
                return ResourceManager.GetString("PlugText", _resourceCulture);
            }
        }

        public static string PlugsText {
            get {
                return ResourceManager.GetString("PlugsText", _resourceCulture);
            }
        }

        public static string SameGroupErrorText {
            get {
                return ResourceManager.GetString("SameGroupErrorText", _resourceCulture);
            }
        }

        public static string SystemGroupMessageText {
            get {
                return ResourceManager.GetString("SystemGroupMessageText", _resourceCulture);
            }
        }

        public static string ViewGroupDescription {
            get {
                return ResourceManager.GetString("ViewGroupDescription", _resourceCulture);
            }
        }

        public static string ViewGroupText {
            get {
                return ResourceManager.GetString("ViewGroupText", _resourceCulture);
            }
        }

        public static string ViewGroupTitle {
            get {
                return ResourceManager.GetString("ViewGroupTitle", _resourceCulture);
            }
        }
    }
}
