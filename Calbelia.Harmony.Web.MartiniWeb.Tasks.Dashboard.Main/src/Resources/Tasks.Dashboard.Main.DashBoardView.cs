/*
 * Exposes the strings of one embedded resource table as static string properties that UI code
 * reads by name. The first read of any property builds a ResourceManager over the resource set
 * named in its getter and keeps it in a static field. Every property then calls GetString with its
 * own key literal and the shared culture field, which Culture reads and writes. All state is
 * static: the cached manager and the optional culture override. No string is kept by the class
 * itself, so every read is a fresh lookup.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_DashBoardView {
        
        /// <summary>
        /// Null until the ResourceManager property is first read; after that it holds the manager
        /// that later property reads use. Nothing in this class resets it, so the base name and
        /// assembly chosen in the getter stay fixed for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override passed to every GetString call. It stays null unless Culture is set.
        /// With null, ResourceManager resolves each lookup against the calling thread's
        /// CurrentUICulture, so threads with different UI cultures can get different text.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Tasks_Dashboard_Main_DashBoardView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on the first read, not when the type loads, so merely
                // referencing the type costs nothing until a string is requested.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded .resources file
                    // in this type's assembly; satellite assemblies for other cultures are located
                    // relative to that same assembly. If no resources exist under this name, the
                    // constructor still succeeds and the failure appears later as
                    // MissingManifestResourceException from the first GetString.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.DashBoardView", typeof(Tasks_Dashboard_Main_DashBoardView).Assembly);
                    // Assigned only after construction completes, so later reads take the cached
                    // branch and return this same manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the culture used for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the override, or null when none has been set.
                return resourceCulture;
            }
            set {
                // Takes effect on the next property read, because every getter reads the field at
                // call time. Example: after setting de-DE, lookups try de-DE, then de, then the
                // neutral resources. Setting null returns lookups to CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        public static string ActivitiesInformationText {
            get {
                // Whichever property is read first pays for creating the ResourceManager; after
                // that, each getter is a single GetString call on the cached manager.
                return ResourceManager.GetString("ActivitiesInformationText", resourceCulture);
            }
        }
        
        public static string ActivitiesInNonSetup {
            get {
                // Key matching is case-sensitive because the manager's IgnoreCase is left at its
                // default of false, so the literal must match the resource entry exactly,
                // including case.
                return ResourceManager.GetString("ActivitiesInNonSetup", resourceCulture);
            }
        }
        
        public static string AddARemoteText {
            get {
                // The property name and the key literal are independent. Renaming the property
                // leaves the lookup unchanged, while editing the literal without editing the
                // resource file makes the getter return null.
                return ResourceManager.GetString("AddARemoteText", resourceCulture);
            }
        }
        
        public static string AddRemoteHoverPath {
            get {
                // The Hover, Normal and Selected getters each read their own key. Nothing here
                // chooses among them, so picking the one that applies is left to the caller.
                return ResourceManager.GetString("AddRemoteHoverPath", resourceCulture);
            }
        }
        
        public static string AddRemoteNormalPath {
            get {
                return ResourceManager.GetString("AddRemoteNormalPath", resourceCulture);
            }
        }
        
        public static string AddRemoteSelectedPath {
            get {
                return ResourceManager.GetString("AddRemoteSelectedPath", resourceCulture);
            }
        }
        
        public static string CancelButton {
            get {
                // CancelButton and CancelButtonText are distinct keys with independent values;
                // changing one resource entry does not change the other.
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        public static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        public static string CloseText {
            get {
                // When a key is missing from the requested culture's resource set, ResourceManager
                // falls back through parent cultures to the neutral resources before giving up.
                // Example: with culture fr-CA it tries fr-CA, then fr, then neutral.
                return ResourceManager.GetString("CloseText", resourceCulture);
            }
        }
        
        public static string ConnectHubInfo {
            get {
                // If the key is absent from every culture in the fallback chain, GetString returns
                // null rather than throwing. Callers that concatenate the result get nothing for
                // that part, and callers that call a method on it throw NullReferenceException.
                return ResourceManager.GetString("ConnectHubInfo", resourceCulture);
            }
        }
        
        public static string ConnectHubText {
            get {
                return ResourceManager.GetString("ConnectHubText", resourceCulture);
            }
        }
        
        public static string ConnectRemoteInfo {
            get {
                return ResourceManager.GetString("ConnectRemoteInfo", resourceCulture);
            }
        }
        
        public static string ConnectRemoteText {
            get {
                return ResourceManager.GetString("ConnectRemoteText", resourceCulture);
            }
        }
        
        public static string ContinueButtonText {
            get {
                // Values come back exactly as stored and no string.Format is applied here, so any
                // {0}-style placeholder in an entry reaches the caller unchanged.
                return ResourceManager.GetString("ContinueButtonText", resourceCulture);
            }
        }
        
        public static string ContinueSyncButton {
            get {
                return ResourceManager.GetString("ContinueSyncButton", resourceCulture);
            }
        }
        
        public static string DeviceInformationText {
            get {
                return ResourceManager.GetString("DeviceInformationText", resourceCulture);
            }
        }
        
        public static string DiscontinuedSupportAlertExpandedContentOutOfWarranty1 {
            get {
                // The trailing 1 is part of the key. The three
                // DiscontinuedSupportAlertExpandedContent keys are looked up separately, and
                // nothing here joins them.
                return ResourceManager.GetString("DiscontinuedSupportAlertExpandedContentOutOfWarranty1", resourceCulture);
            }
        }
        
        public static string DiscontinuedSupportAlertExpandedContentOutOfWarrantyFreeReplacement {
            get {
                return ResourceManager.GetString("DiscontinuedSupportAlertExpandedContentOutOfWarrantyFreeReplacement", resourceCulture);
            }
        }
        
        public static string DiscontinuedSupportAlertExpandedContentWarranty1 {
            get {
                return ResourceManager.GetString("DiscontinuedSupportAlertExpandedContentWarranty1", resourceCulture);
            }
        }
        
        public static string ErrorDisplayPopupHeaderText {
            get {
                // GetString throws InvalidOperationException if the entry under this key exists
                // but is not a string, so the entry must stay a string resource for this getter to
                // work.
                return ResourceManager.GetString("ErrorDisplayPopupHeaderText", resourceCulture);
            }
        }
        
        public static string ErrorDisplayPopupInfoText {
            get {
                return ResourceManager.GetString("ErrorDisplayPopupInfoText", resourceCulture);
            }
        }
        
        public static string ErrorDisplayPopupOkButtonText {
            get {
                return ResourceManager.GetString("ErrorDisplayPopupOkButtonText", resourceCulture);
            }
        }
        
        public static string ExtenderModeHelpText {
            get {
                return ResourceManager.GetString("ExtenderModeHelpText", resourceCulture);
            }
        }
        
        public static string FinishButtonContent {
            get {
                // Each read runs a new lookup and the class keeps no copy of the string, so a
                // value read before Culture changes and one read after can differ.
                return ResourceManager.GetString("FinishButtonContent", resourceCulture);
            }
        }
        
        public static string FirmwareUpgradeAlertHeader {
            get {
                return ResourceManager.GetString("FirmwareUpgradeAlertHeader", resourceCulture);
            }
        }
        
        public static string FirmwareUpgradeButtonText {
            get {
                return ResourceManager.GetString("FirmwareUpgradeButtonText", resourceCulture);
            }
        }
        
        public static string FirmwareUpgradeInfoText {
            get {
                return ResourceManager.GetString("FirmwareUpgradeInfoText", resourceCulture);
            }
        }
        
        public static string FirmwareUpgradeSkipText {
            get {
                return ResourceManager.GetString("FirmwareUpgradeSkipText", resourceCulture);
            }
        }
        
        public static string FixDeviceButtonText {
            get {
                return ResourceManager.GetString("FixDeviceButtonText", resourceCulture);
            }
        }
        
        public static string FixDeviceHeader {
            get {
                return ResourceManager.GetString("FixDeviceHeader", resourceCulture);
            }
        }
        
        public static string FWCheckStatusText {
            get {
                // ResourceManager caches each resource set it loads per culture, so repeated reads
                // of getters like this one do not reload the resources; only the key lookup is
                // repeated.
                return ResourceManager.GetString("FWCheckStatusText", resourceCulture);
            }
        }
        
        public static string FWNotRequiredText {
            get {
                return ResourceManager.GetString("FWNotRequiredText", resourceCulture);
            }
        }
        
        public static string FWUpdateText {
            get {
                return ResourceManager.GetString("FWUpdateText", resourceCulture);
            }
        }
        
        public static string HarmonyLinkTitle {
            get {
                return ResourceManager.GetString("HarmonyLinkTitle", resourceCulture);
            }
        }
        
        public static string HeaderForNoActivities {
            get {
                // HeaderForNoActivities, HeaderForNonSetupActivities and NoActivities are separate
                // keys; no logic in this class decides which one a view shows.
                return ResourceManager.GetString("HeaderForNoActivities", resourceCulture);
            }
        }
        
        public static string HeaderForNonSetupActivities {
            get {
                return ResourceManager.GetString("HeaderForNonSetupActivities", resourceCulture);
            }
        }
        
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", resourceCulture);
            }
        }
        
        public static string HubAlertHeaderText {
            get {
                return ResourceManager.GetString("HubAlertHeaderText", resourceCulture);
            }
        }
        
        public static string HubAlertOKButtonText {
            get {
                return ResourceManager.GetString("HubAlertOKButtonText", resourceCulture);
            }
        }
        
        public static string HubAlertText {
            get {
                return ResourceManager.GetString("HubAlertText", resourceCulture);
            }
        }
        
        public static string HubModeHelpText {
            get {
                return ResourceManager.GetString("HubModeHelpText", resourceCulture);
            }
        }
        
        public static string ImportantNotice {
            get {
                // For a non-neutral culture, the string comes from that culture's satellite
                // assembly. If that assembly is absent, the lookup falls back to the neutral
                // resources without raising an error.
                return ResourceManager.GetString("ImportantNotice", resourceCulture);
            }
        }
        
        public static string KBHubPairedText {
            get {
                return ResourceManager.GetString("KBHubPairedText", resourceCulture);
            }
        }
        
        public static string LinkTextLogout {
            get {
                return ResourceManager.GetString("LinkTextLogout", resourceCulture);
            }
        }
        
        public static string LinkTextMyAccount {
            get {
                return ResourceManager.GetString("LinkTextMyAccount", resourceCulture);
            }
        }
        
        public static string LinkTextSupport {
            get {
                return ResourceManager.GetString("LinkTextSupport", resourceCulture);
            }
        }
        
        public static string ManualSetupText {
            get {
                return ResourceManager.GetString("ManualSetupText", resourceCulture);
            }
        }
        
        public static string NavigationNextText {
            get {
                return ResourceManager.GetString("NavigationNextText", resourceCulture);
            }
        }
        
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", resourceCulture);
            }
        }
        
        public static string NextButtonContentText {
            get {
                return ResourceManager.GetString("NextButtonContentText", resourceCulture);
            }
        }
        
        public static string NoActivities {
            get {
                return ResourceManager.GetString("NoActivities", resourceCulture);
            }
        }
        
        public static string OKText {
            get {
                return ResourceManager.GetString("OKText", resourceCulture);
            }
        }
        
        public static string OOHSyncFailMessage {
            get {
                return ResourceManager.GetString("OOHSyncFailMessage", resourceCulture);
            }
        }
        
        public static string OOHSyncTriggeredMessage {
            get {
                return ResourceManager.GetString("OOHSyncTriggeredMessage", resourceCulture);
            }
        }
        
        public static string OrText {
            get {
                return ResourceManager.GetString("OrText", resourceCulture);
            }
        }
        
        public static string PreviouButtonText {
            get {
                return ResourceManager.GetString("PreviouButtonText", resourceCulture);
            }
        }
        
        public static string RebootingText {
            get {
                return ResourceManager.GetString("RebootingText", resourceCulture);
            }
        }
        
        public static string RecoveryFlowButtonText {
            get {
                return ResourceManager.GetString("RecoveryFlowButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Setting Culture to CultureInfo.InvariantCulture makes this getter, and every other one
        /// here, read only the neutral resources and skip satellite assemblies.
        /// </summary>
        public static string RemoteAndHubWillBeUpdated {
            get {
                return ResourceManager.GetString("RemoteAndHubWillBeUpdated", resourceCulture);
            }
        }
        
        public static string RemoteCommunicationErrorHelpLinkText {
            get {
                return ResourceManager.GetString("RemoteCommunicationErrorHelpLinkText", resourceCulture);
            }
        }
        
        public static string RemoteCommunicationErrorNoButtonCaption {
            get {
                return ResourceManager.GetString("RemoteCommunicationErrorNoButtonCaption", resourceCulture);
            }
        }
        
        public static string RemoteCommunicationErrorOkButtonCaption {
            get {
                return ResourceManager.GetString("RemoteCommunicationErrorOkButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RemoteCommunicationError keys share a prefix in name only. Each property is an
        /// independent lookup, and none depends on another being read first.
        /// </summary>
        public static string RemoteCommunicationErrorTitle {
            get {
                return ResourceManager.GetString("RemoteCommunicationErrorTitle", resourceCulture);
            }
        }
        
        public static string RemoteCommunicationErrorYesButtonCaption {
            get {
                return ResourceManager.GetString("RemoteCommunicationErrorYesButtonCaption", resourceCulture);
            }
        }
        
        public static string RemoteGalleryText {
            get {
                return ResourceManager.GetString("RemoteGalleryText", resourceCulture);
            }
        }
        
        public static string RemoteLimitReachedPopupText {
            get {
                return ResourceManager.GetString("RemoteLimitReachedPopupText", resourceCulture);
            }
        }
        
        public static string RemoteLimitReachedPopupTitle {
            get {
                return ResourceManager.GetString("RemoteLimitReachedPopupTitle", resourceCulture);
            }
        }
        
        public static string RemoteText {
            get {
                return ResourceManager.GetString("RemoteText", resourceCulture);
            }
        }
        
        public static string RMAMugUpgradeHeader {
            get {
                return ResourceManager.GetString("RMAMugUpgradeHeader", resourceCulture);
            }
        }
        
        public static string RMAMugUpgradeMugText {
            get {
                return ResourceManager.GetString("RMAMugUpgradeMugText", resourceCulture);
            }
        }
        
        public static string RMAMugUpgradeText {
            get {
                return ResourceManager.GetString("RMAMugUpgradeText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every string property here it has no setter; changing the text means editing the
        /// resource entry.
        /// </summary>
        public static string SignoutConfirmationDoNot {
            get {
                return ResourceManager.GetString("SignoutConfirmationDoNot", resourceCulture);
            }
        }
        
        public static string SignoutConfirmationProceed {
            get {
                return ResourceManager.GetString("SignoutConfirmationProceed", resourceCulture);
            }
        }
        
        public static string SignoutSubTitle {
            get {
                return ResourceManager.GetString("SignoutSubTitle", resourceCulture);
            }
        }
        
        public static string SoftwareUpdateRequired {
            get {
                return ResourceManager.GetString("SoftwareUpdateRequired", resourceCulture);
            }
        }
        
        public static string SoftwareUpdateText {
            get {
                return ResourceManager.GetString("SoftwareUpdateText", resourceCulture);
            }
        }
        
        public static string SomeActivitiesInSetup {
            get {
                return ResourceManager.GetString("SomeActivitiesInSetup", resourceCulture);
            }
        }
        
        public static string SubTitle {
            get {
                return ResourceManager.GetString("SubTitle", resourceCulture);
            }
        }
        
        public static string SupportForFirmwareEnded {
            get {
                return ResourceManager.GetString("SupportForFirmwareEnded", resourceCulture);
            }
        }
        
        public static string SyncCancelButtonText {
            get {
                return ResourceManager.GetString("SyncCancelButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a SubTitle3 entry to the resource file exposes nothing here by itself; a matching
        /// getter with the same key literal is also needed.
        /// </summary>
        public static string SyncConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("SyncConfirmationSubTitle1", resourceCulture);
            }
        }
        
        public static string SyncConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("SyncConfirmationSubTitle2", resourceCulture);
            }
        }
        
        public static string SyncConfirmationTitle {
            get {
                return ResourceManager.GetString("SyncConfirmationTitle", resourceCulture);
            }
        }
        
        public static string SyncConfirmButtonText1 {
            get {
                return ResourceManager.GetString("SyncConfirmButtonText1", resourceCulture);
            }
        }
        
        public static string SyncConfirmButtonText2 {
            get {
                return ResourceManager.GetString("SyncConfirmButtonText2", resourceCulture);
            }
        }
        
        public static string SyncDecisionMainText {
            get {
                return ResourceManager.GetString("SyncDecisionMainText", resourceCulture);
            }
        }
        
        public static string SyncDirectButtonText {
            get {
                return ResourceManager.GetString("SyncDirectButtonText", resourceCulture);
            }
        }
        
        public static string SyncDirectInfo {
            get {
                return ResourceManager.GetString("SyncDirectInfo", resourceCulture);
            }
        }
        
        public static string SyncDirectWaitInfo {
            get {
                return ResourceManager.GetString("SyncDirectWaitInfo", resourceCulture);
            }
        }
        
        public static string SyncFromMobileButtonText {
            get {
                return ResourceManager.GetString("SyncFromMobileButtonText", resourceCulture);
            }
        }
        
        public static string SyncFromMobileInfo {
            get {
                return ResourceManager.GetString("SyncFromMobileInfo", resourceCulture);
            }
        }
        
        public static string SyncText {
            get {
                return ResourceManager.GetString("SyncText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Tab...HeaderText keys and the TabText... keys further down are separate families
        /// looked up independently, so editing an entry in one family does not change the other.
        /// </summary>
        public static string TabActivitiesHeaderText {
            get {
                return ResourceManager.GetString("TabActivitiesHeaderText", resourceCulture);
            }
        }
        
        public static string TabAppsHeaderText {
            get {
                return ResourceManager.GetString("TabAppsHeaderText", resourceCulture);
            }
        }
        
        public static string TabButtonsHeaderText {
            get {
                return ResourceManager.GetString("TabButtonsHeaderText", resourceCulture);
            }
        }
        
        public static string TabDevicesHeaderText {
            get {
                return ResourceManager.GetString("TabDevicesHeaderText", resourceCulture);
            }
        }
        
        public static string TabFavoritesHeaderText {
            get {
                return ResourceManager.GetString("TabFavoritesHeaderText", resourceCulture);
            }
        }
        
        public static string TabHarmonyTouchHeaderText {
            get {
                return ResourceManager.GetString("TabHarmonyTouchHeaderText", resourceCulture);
            }
        }
        
        public static string TabHomeHeaderText {
            get {
                return ResourceManager.GetString("TabHomeHeaderText", resourceCulture);
            }
        }
        
        public static string TabLinkIIHubHeaderText {
            get {
                return ResourceManager.GetString("TabLinkIIHubHeaderText", resourceCulture);
            }
        }
        
        public static string TabSettingsHeaderText {
            get {
                return ResourceManager.GetString("TabSettingsHeaderText", resourceCulture);
            }
        }
        
        public static string TabSpriteHeaderText {
            get {
                return ResourceManager.GetString("TabSpriteHeaderText", resourceCulture);
            }
        }
        
        public static string TabTextActivities {
            get {
                return ResourceManager.GetString("TabTextActivities", resourceCulture);
            }
        }
        
        public static string TabTextApps {
            get {
                return ResourceManager.GetString("TabTextApps", resourceCulture);
            }
        }
        
        public static string TabTextButtons {
            get {
                return ResourceManager.GetString("TabTextButtons", resourceCulture);
            }
        }
        
        public static string TabTextDevices {
            get {
                return ResourceManager.GetString("TabTextDevices", resourceCulture);
            }
        }
        
        public static string TabTextFavorites {
            get {
                return ResourceManager.GetString("TabTextFavorites", resourceCulture);
            }
        }
        
        public static string TabTextGroups {
            get {
                return ResourceManager.GetString("TabTextGroups", resourceCulture);
            }
        }
        
        public static string TabTextHarmonyTouch {
            get {
                return ResourceManager.GetString("TabTextHarmonyTouch", resourceCulture);
            }
        }
        
        public static string TabTextHome {
            get {
                return ResourceManager.GetString("TabTextHome", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup goes through the ResourceManager property rather than the resourceMan field,
        /// so even a first read here never sees an uninitialized manager.
        /// </summary>
        public static string TabTextHomePimento {
            get {
                return ResourceManager.GetString("TabTextHomePimento", resourceCulture);
            }
        }
        
        public static string TabTextLinkIIHub {
            get {
                return ResourceManager.GetString("TabTextLinkIIHub", resourceCulture);
            }
        }
        
        public static string TabTextSettings {
            get {
                return ResourceManager.GetString("TabTextSettings", resourceCulture);
            }
        }
        
        public static string TabTextSprite {
            get {
                return ResourceManager.GetString("TabTextSprite", resourceCulture);
            }
        }
        
        public static string TabTextUpgrade {
            get {
                return ResourceManager.GetString("TabTextUpgrade", resourceCulture);
            }
        }
        
        public static string TabUpgradeHeaderText {
            get {
                return ResourceManager.GetString("TabUpgradeHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys ending in 1 and 2 are separate entries; removing one from the resource file
        /// makes only its own getter return null.
        /// </summary>
        public static string TempletonDeviceOverlayTip1 {
            get {
                return ResourceManager.GetString("TempletonDeviceOverlayTip1", resourceCulture);
            }
        }
        
        public static string TempletonDeviceOverlayTip2 {
            get {
                return ResourceManager.GetString("TempletonDeviceOverlayTip2", resourceCulture);
            }
        }
        
        public static string TouchNotConnectedErrorPopupHeaderText {
            get {
                return ResourceManager.GetString("TouchNotConnectedErrorPopupHeaderText", resourceCulture);
            }
        }
        
        public static string TouchNotConnectedErrorPopupInfo1 {
            get {
                return ResourceManager.GetString("TouchNotConnectedErrorPopupInfo1", resourceCulture);
            }
        }
        
        public static string UnableToSyncHelpLink {
            get {
                return ResourceManager.GetString("UnableToSyncHelpLink", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter passes resourceCulture directly rather than going through Culture; both read
        /// the same static field, so they always see the same value.
        /// </summary>
        public static string UnsupportedPairingInJRFHubAlertPopupHeader {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupHeader", resourceCulture);
            }
        }
        
        public static string UnsupportedPairingInJRFHubAlertPopupText1 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText1", resourceCulture);
            }
        }
        
        public static string UnsupportedPairingInJRFHubAlertPopupText2 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText2", resourceCulture);
            }
        }
        
        public static string UnsupportedPairingInJRFHubAlertPopupText3 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText3", resourceCulture);
            }
        }
        
        public static string UpdateHarmonyHubTitle2 {
            get {
                return ResourceManager.GetString("UpdateHarmonyHubTitle2", resourceCulture);
            }
        }
        
        public static string WifiModeHarmonySmartControlSyncRequired {
            get {
                return ResourceManager.GetString("WifiModeHarmonySmartControlSyncRequired", resourceCulture);
            }
        }
        
        public static string WifiModeHarmonyUltimateSyncRequired {
            get {
                return ResourceManager.GetString("WifiModeHarmonyUltimateSyncRequired", resourceCulture);
            }
        }
        
        public static string WifiModeSyncNotRequired {
            get {
                return ResourceManager.GetString("WifiModeSyncNotRequired", resourceCulture);
            }
        }
        
        public static string WrongTouchConnectedErrorPopupCancelText {
            get {
                return ResourceManager.GetString("WrongTouchConnectedErrorPopupCancelText", resourceCulture);
            }
        }
        
        public static string WrongTouchConnectedErrorPopupHeaderText {
            get {
                return ResourceManager.GetString("WrongTouchConnectedErrorPopupHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any new resource entry needs its own property like this one, with a key literal matching
        /// the entry, or it can be read only by calling ResourceManager.GetString directly.
        /// </summary>
        public static string WrongTouchConnectedErrorPopupInfoText {
            get {
                return ResourceManager.GetString("WrongTouchConnectedErrorPopupInfoText", resourceCulture);
            }
        }
    }
}
