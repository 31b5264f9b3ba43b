/*
 * Supplies localized text for an upgrade and software-update area as static string properties,
 * each reading one key from a single embedded resource set. The first read of any property builds
 * a ResourceManager from the base name and this class's assembly, then caches it in a static
 * field. Every property then calls GetString on that shared instance with the shared Culture
 * value. Because both fields are static, setting Culture affects every property and every caller
 * at once. A null Culture lets each call follow the current thread's CurrentUICulture.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    /// <summary>
    ///   A class to look up localized string values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_UpgradeControl {
        /// <summary>
        /// Cached manager shared by every property. It is null until ResourceManager is first read
        /// and is never cleared afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While this is null, GetString takes the culture from the current thread's
        /// CurrentUICulture on each call, so different threads can get different languages. Once it
        /// is set, all threads get the same one.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so an instance holds nothing and gives no access to the strings.
        /// </summary>
        public Tasks_Dashboard_Main_UpgradeControl() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null check puts off locating the resource set until a string is actually
                // needed. Later reads then reuse the same manager, along with the resource sets it
                // has already loaded for each culture.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is matched against the assembly's manifest resource names. A
                    // mismatch does not show up here; it surfaces only when GetString runs, as
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.UpgradeControl", typeof(Tasks_Dashboard_Main_UpgradeControl).Assembly);
                    resourceMan = temp;
                }
                // Returns the cached instance, which other code can also use to read keys that
                // have no property.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns the stored override as it is; null means no override is in effect.
            get {
                return resourceCulture;
            }
            set {
                // Assigning null restores the default of following the current UI culture. The
                // value is read on each property access, so the change applies to the next lookup
                // without rebuilding the manager.
                resourceCulture = value;
            }
        }
        
        public static string AddHubButtonText {
            get {
                // Each property passes its own name as the key. GetString tries the chosen
                // culture, then its parents, then the neutral resources, and returns null if none
                // of them defines the key.
                return ResourceManager.GetString("AddHubButtonText", resourceCulture);
            }
        }
        
        public static string AddKeyboardText {
            get {
                return ResourceManager.GetString("AddKeyboardText", resourceCulture);
            }
        }
        
        public static string AddNewHubDescription {
            get {
                return ResourceManager.GetString("AddNewHubDescription", resourceCulture);
            }
        }
        
        public static string AddNewHubTitleText {
            get {
                return ResourceManager.GetString("AddNewHubTitleText", resourceCulture);
            }
        }
        
        public static string AddRemoteText {
            get {
                return ResourceManager.GetString("AddRemoteText", resourceCulture);
            }
        }
        
        public static string AdvancedSubTitleText {
            get {
                return ResourceManager.GetString("AdvancedSubTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        /// For example, with Culture set to fr-CA this lookup tries fr-CA, then fr, then the
        /// neutral resources, and returns the first value found for the key.
        /// </summary>
        public static string ConfigureProgramsRN {
            get {
                return ResourceManager.GetString("ConfigureProgramsRN", resourceCulture);
            }
        }
        
        public static string ConfigureProgramsTitle {
            get {
                return ResourceManager.GetString("ConfigureProgramsTitle", resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }
        
        public static string CosmoHeader {
            get {
                return ResourceManager.GetString("CosmoHeader", resourceCulture);
            }
        }
        
        public static string CosmoUpgradeInfoText {
            get {
                return ResourceManager.GetString("CosmoUpgradeInfoText", resourceCulture);
            }
        }
        
        public static string CosmoUpgradeSuccessText {
            get {
                return ResourceManager.GetString("CosmoUpgradeSuccessText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is compared exactly as written, including its spelling and case. Renaming it
        /// here without renaming the resource entry makes the lookup return null rather than fail
        /// at build time.
        /// </summary>
        public static string FlipDevicesAndAcivitiesRN {
            get {
                return ResourceManager.GetString("FlipDevicesAndAcivitiesRN", resourceCulture);
            }
        }
        
        public static string FlipTitleRN {
            get {
                return ResourceManager.GetString("FlipTitleRN", resourceCulture);
            }
        }
        
        public static string FWHeading {
            get {
                return ResourceManager.GetString("FWHeading", resourceCulture);
            }
        }
        
        public static string FWHubHeading {
            get {
                return ResourceManager.GetString("FWHubHeading", resourceCulture);
            }
        }
        
        /// <summary>
        /// Numbered keys such as this one are separate entries; nothing here ties them together or
        /// sets the order in which they appear.
        /// </summary>
        public static string FWHubInfo2 {
            get {
                return ResourceManager.GetString("FWHubInfo2", resourceCulture);
            }
        }
        
        public static string FWHubInfo3 {
            get {
                return ResourceManager.GetString("FWHubInfo3", resourceCulture);
            }
        }
        
        public static string FWHubNote1 {
            get {
                return ResourceManager.GetString("FWHubNote1", resourceCulture);
            }
        }
        
        public static string FWInfo1 {
            get {
                return ResourceManager.GetString("FWInfo1", resourceCulture);
            }
        }
        
        public static string FWInfo2 {
            get {
                return ResourceManager.GetString("FWInfo2", resourceCulture);
            }
        }
        
        public static string FWInfo3 {
            get {
                return ResourceManager.GetString("FWInfo3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each access does a fresh lookup rather than storing the string, so a Culture change
        /// between two reads of this property can yield two different texts.
        /// </summary>
        public static string FWNote1 {
            get {
                return ResourceManager.GetString("FWNote1", resourceCulture);
            }
        }
        
        public static string FWNote2 {
            get {
                return ResourceManager.GetString("FWNote2", resourceCulture);
            }
        }
        
        public static string FWRemoteHeading {
            get {
                return ResourceManager.GetString("FWRemoteHeading", resourceCulture);
            }
        }
        
        public static string FWRemoteInfo1 {
            get {
                return ResourceManager.GetString("FWRemoteInfo1", resourceCulture);
            }
        }
        
        public static string FWRemoteInfo2 {
            get {
                return ResourceManager.GetString("FWRemoteInfo2", resourceCulture);
            }
        }
        
        public static string FWRemoteInfo3 {
            get {
                return ResourceManager.GetString("FWRemoteInfo3", resourceCulture);
            }
        }
        
        public static string FWRemoteNote1 {
            get {
                return ResourceManager.GetString("FWRemoteNote1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only a getter is defined, so this text is changed by editing the resource entry, not
        /// from code.
        /// </summary>
        public static string FWUpgradeButtonText {
            get {
                return ResourceManager.GetString("FWUpgradeButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read picks up Culture at that moment, so reading several properties around a
        /// Culture change returns each text in the culture in effect at its own read.
        /// </summary>
        public static string HarmonyTouchHeader {
            get {
                return ResourceManager.GetString("HarmonyTouchHeader", resourceCulture);
            }
        }
        
        public static string HarmonyUltimateHubText {
            get {
                return ResourceManager.GetString("HarmonyUltimateHubText", resourceCulture);
            }
        }
        
        public static string HarmonyUltimateHubTitleText {
            get {
                return ResourceManager.GetString("HarmonyUltimateHubTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This short key is matched just as exactly as the longer ones; an entry whose name
        /// differs only in case would not be found.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string InAppInfoBody1 {
            get {
                return ResourceManager.GetString("InAppInfoBody1", resourceCulture);
            }
        }
        
        public static string InAppInfoBody2 {
            get {
                return ResourceManager.GetString("InAppInfoBody2", resourceCulture);
            }
        }
        
        public static string InAppInfoTitle {
            get {
                return ResourceManager.GetString("InAppInfoTitle", resourceCulture);
            }
        }
        
        public static string InfoPanelTitle {
            get {
                return ResourceManager.GetString("InfoPanelTitle", resourceCulture);
            }
        }
        
        public static string KeyboardSupportedDeviceText {
            get {
                return ResourceManager.GetString("KeyboardSupportedDeviceText", resourceCulture);
            }
        }
        
        public static string KeyboardUpgradedText {
            get {
                return ResourceManager.GetString("KeyboardUpgradedText", resourceCulture);
            }
        }
        
        public static string KeyboardUpgradeHeaderText {
            get {
                return ResourceManager.GetString("KeyboardUpgradeHeaderText", resourceCulture);
            }
        }
        
        public static string KeyboardUpgradeSuccessText {
            get {
                return ResourceManager.GetString("KeyboardUpgradeSuccessText", resourceCulture);
            }
        }
        
        public static string LearnMoreHubText {
            get {
                return ResourceManager.GetString("LearnMoreHubText", resourceCulture);
            }
        }
        
        public static string LearnMoreText {
            get {
                return ResourceManager.GetString("LearnMoreText", resourceCulture);
            }
        }
        
        public static string LearnMoreTextCosmo {
            get {
                return ResourceManager.GetString("LearnMoreTextCosmo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Whatever the resource holds is returned unchanged; no formatting or checking is applied
        /// before it reaches the caller.
        /// </summary>
        public static string ManualLink {
            get {
                return ResourceManager.GetString("ManualLink", resourceCulture);
            }
        }
        
        public static string MooseHeadAddedText {
            get {
                return ResourceManager.GetString("MooseHeadAddedText", resourceCulture);
            }
        }
        
        public static string MooseHeadButtonText {
            get {
                return ResourceManager.GetString("MooseHeadButtonText", resourceCulture);
            }
        }
        
        public static string MooseHeadHeader {
            get {
                return ResourceManager.GetString("MooseHeadHeader", resourceCulture);
            }
        }
        
        public static string MooseHeadInfo1 {
            get {
                return ResourceManager.GetString("MooseHeadInfo1", resourceCulture);
            }
        }
        
        public static string NewFeaturesDescription {
            get {
                return ResourceManager.GetString("NewFeaturesDescription", resourceCulture);
            }
        }
        
        public static string NewFeaturesText {
            get {
                return ResourceManager.GetString("NewFeaturesText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several keys end in RN; the suffix is simply part of the key string and is matched like
        /// any other characters.
        /// </summary>
        public static string NewSWAvailableTextRN {
            get {
                return ResourceManager.GetString("NewSWAvailableTextRN", resourceCulture);
            }
        }
        
        public static string NewSWDoneTextRN {
            get {
                return ResourceManager.GetString("NewSWDoneTextRN", resourceCulture);
            }
        }
        
        public static string NewSWNotesRN {
            get {
                return ResourceManager.GetString("NewSWNotesRN", resourceCulture);
            }
        }
        
        public static string PowerOnOffActivityRN {
            get {
                return ResourceManager.GetString("PowerOnOffActivityRN", resourceCulture);
            }
        }
        
        public static string PowerOnOffActivityTitleRN {
            get {
                return ResourceManager.GetString("PowerOnOffActivityTitleRN", resourceCulture);
            }
        }
        
        public static string PromotionHeader {
            get {
                return ResourceManager.GetString("PromotionHeader", resourceCulture);
            }
        }
        
        public static string PromotionInfo1 {
            get {
                return ResourceManager.GetString("PromotionInfo1", resourceCulture);
            }
        }
        
        public static string PromotionInfo2 {
            get {
                return ResourceManager.GetString("PromotionInfo2", resourceCulture);
            }
        }
        
        public static string PurchaseButtonText {
            get {
                return ResourceManager.GetString("PurchaseButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from PurchaseButtonText only by its trailing digit, so each resolves to
        /// its own entry and neither falls back to the other.
        /// </summary>
        public static string PurchaseButtonText2 {
            get {
                return ResourceManager.GetString("PurchaseButtonText2", resourceCulture);
            }
        }
        
        public static string PurchaseText {
            get {
                return ResourceManager.GetString("PurchaseText", resourceCulture);
            }
        }
        
        public static string RemoveHubButtonText {
            get {
                return ResourceManager.GetString("RemoveHubButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookups go through the manager's per-culture cache. After the first read for a culture,
        /// later reads for that culture, including this one, do not reload the resource set.
        /// </summary>
        public static string SliderHueRN {
            get {
                return ResourceManager.GetString("SliderHueRN", resourceCulture);
            }
        }
        
        public static string SliderNestRN {
            get {
                return ResourceManager.GetString("SliderNestRN", resourceCulture);
            }
        }
        
        public static string SliderTitle {
            get {
                return ResourceManager.GetString("SliderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and UpdateSoftwareText further down are distinct keys with distinct entries,
        /// even though they use the same words in a different order.
        /// </summary>
        public static string SoftwareUpdateText {
            get {
                return ResourceManager.GetString("SoftwareUpdateText", resourceCulture);
            }
        }
        
        public static string SWUpdateAvailableRN {
            get {
                return ResourceManager.GetString("SWUpdateAvailableRN", resourceCulture);
            }
        }
        
        public static string SWUpdateFeaturesRN {
            get {
                return ResourceManager.GetString("SWUpdateFeaturesRN", resourceCulture);
            }
        }
        
        public static string SWUpdateTitleRN {
            get {
                return ResourceManager.GetString("SWUpdateTitleRN", resourceCulture);
            }
        }
        
        public static string TroubleShootText {
            get {
                return ResourceManager.GetString("TroubleShootText", resourceCulture);
            }
        }
        
        public static string UpdateSoftwareText {
            get {
                return ResourceManager.GetString("UpdateSoftwareText", resourceCulture);
            }
        }
        
        public static string UpgradeInfoTextForUltimateHub {
            get {
                return ResourceManager.GetString("UpgradeInfoTextForUltimateHub", resourceCulture);
            }
        }
        
        /// <summary>
        /// A new string needs both an entry in the resource set under this base name and a property
        /// here that passes the same key.
        /// </summary>
        public static string UpgradeSuccessText {
            get {
                return ResourceManager.GetString("UpgradeSuccessText", resourceCulture);
            }
        }
    }
}
