/*
 * Serves a fixed set of localized strings as static read-only properties, each reading one key
 * from a single embedded resource set through a shared ResourceManager. The manager is built on
 * first use from the resource base name and this class's assembly, and later lookups reuse it.
 * Every lookup passes the shared Culture value. Setting Culture changes the language that every
 * property returns, for all callers. Leaving it null makes each lookup follow the calling thread's
 * CurrentUICulture.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    /// <summary>
    ///   A class to look up localized string values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_HarmonyTouchNoSelectedFavoriteChannelUserControl {
        /// <summary>
        /// Holds the manager once it is created; stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, which GetString treats as the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Instances carry no state, since every member is static.
        /// </summary>
        public Tasks_Dashboard_Main_HarmonyTouchNoSelectedFavoriteChannelUserControl() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Because the manager is created only while the field is null, the resource set is
                // located once and then shared by every property.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's manifest name exactly. On a
                    // mismatch this constructor still succeeds, and the first GetString call
                    // throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.HarmonyTouchNoSelectedFavoriteChannelUserControl", typeof(Tasks_Dashboard_Main_HarmonyTouchNoSelectedFavoriteChannelUserControl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AssignFavoriteChannels {
            get {
                // GetString returns null when the key is absent from the chosen culture, its
                // parent cultures and the neutral resources, so callers can receive null instead
                // of text.
                return ResourceManager.GetString("AssignFavoriteChannels", resourceCulture);
            }
        }
        
        public static string ContentPlatformNotAvailable {
            get {
                return ResourceManager.GetString("ContentPlatformNotAvailable", resourceCulture);
            }
        }
        
        public static string FavoriteChannelNotSetup {
            get {
                return ResourceManager.GetString("FavoriteChannelNotSetup", resourceCulture);
            }
        }
        
        public static string HarmonyTouchFavQuickTipsHelpDocument {
            get {
                return ResourceManager.GetString("HarmonyTouchFavQuickTipsHelpDocument", resourceCulture);
            }
        }
        
        public static string HarmonyTouchLearnMoreLink {
            get {
                return ResourceManager.GetString("HarmonyTouchLearnMoreLink", resourceCulture);
            }
        }
        
        public static string NoActivityMessage {
            get {
                return ResourceManager.GetString("NoActivityMessage", resourceCulture);
            }
        }
        
        public static string PersonalFavorites {
            get {
                return ResourceManager.GetString("PersonalFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each access reads the resource afresh, so the result follows whatever Culture holds at
        /// that moment.
        /// </summary>
        public static string SetUpFavoriteChannels {
            get {
                return ResourceManager.GetString("SetUpFavoriteChannels", resourceCulture);
            }
        }
    }
}
