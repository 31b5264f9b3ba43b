namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    
    public class Tasks_Dashboard_Main_ActivityControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_ActivityControl() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.ActivityControl", typeof(Tasks_Dashboard_Main_ActivityControl).Assembly));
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
        
        public static string ActivitiesWithPartiallySupportedDevice {
            get {
                return ResourceManager.GetString("ActivitiesWithPartiallySupportedDevice", _resourceCulture);
            }
        }
        
        public static string ActivitiesWithPartiallySupportedDevices {
            get {
                return ResourceManager.GetString("ActivitiesWithPartiallySupportedDevices", _resourceCulture);
            }
        }
        
        public static string ActivityExample1 {
            get {
                return ResourceManager.GetString("ActivityExample1", _resourceCulture);
            }
        }
        
        public static string ActivityExample2 {
            get {
                return ResourceManager.GetString("ActivityExample2", _resourceCulture);
            }
        }
        
        public static string ActivityExample3 {
            get {
                return ResourceManager.GetString("ActivityExample3", _resourceCulture);
            }
        }
        
        public static string ActivityExample4 {
            get {
                return ResourceManager.GetString("ActivityExample4", _resourceCulture);
            }
        }
        
        public static string ActivityExample5 {
            get {
                return ResourceManager.GetString("ActivityExample5", _resourceCulture);
            }
        }
        
        public static string ActivityExample6 {
            get {
                return ResourceManager.GetString("ActivityExample6", _resourceCulture);
            }
        }
        
        public static string ActivityExample7 {
            get {
                return ResourceManager.GetString("ActivityExample7", _resourceCulture);
            }
        }
        
        public static string ActivitySelectorHint {
            get {
                return ResourceManager.GetString("ActivitySelectorHint", _resourceCulture);
            }
        }
        
        public static string ActivitySelectorTextWhenNoActivity {
            get {
                return ResourceManager.GetString("ActivitySelectorTextWhenNoActivity", _resourceCulture);
            }
        }
        
        public static string AddActivitiesActionText {
            get {
                return ResourceManager.GetString("AddActivitiesActionText", _resourceCulture);
            }
        }
        
        public static string AddActivityActionText {
            get {
                return ResourceManager.GetString("AddActivityActionText", _resourceCulture);
            }
        }
        
        public static string AddActivityHyperlinkText {
            get {
                return ResourceManager.GetString("AddActivityHyperlinkText", _resourceCulture);
            }
        }
        
        public static string AddActivityImagePath {
            get {
                return ResourceManager.GetString("AddActivityImagePath", _resourceCulture);
            }
        }
        
        public static string AddEditStepsToActivityText {
            get {
                return ResourceManager.GetString("AddEditStepsToActivityText", _resourceCulture);
            }
        }
        
        public static string AddStepsToActivityDescription {
            get {
                return ResourceManager.GetString("AddStepsToActivityDescription", _resourceCulture);
            }
        }
        
        public static string AddStepsToActivityText {
            get {
                return ResourceManager.GetString("AddStepsToActivityText", _resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", _resourceCulture);
            }
        }
        
        public static string CannotAddActivityWithDevices {
            get {
                return ResourceManager.GetString("CannotAddActivityWithDevices", _resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", _resourceCulture);
            }
        }
        
        public static string ChangeSettingsDescription {
            get {
                return ResourceManager.GetString("ChangeSettingsDescription", _resourceCulture);
            }
        }
        
        public static string ChangeSettingsHyperlinkText {
            get {
                return ResourceManager.GetString("ChangeSettingsHyperlinkText", _resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", _resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", _resourceCulture);
            }
        }
        
        public static string DeleteActivityAdditoinalInfo {
            get {
                return ResourceManager.GetString("DeleteActivityAdditoinalInfo", _resourceCulture);
            }
        }
        
        public static string DeleteActivityCancel {
            get {
                return ResourceManager.GetString("DeleteActivityCancel", _resourceCulture);
            }
        }
        
        public static string DeleteActivityConfirmation {
            get {
                return ResourceManager.GetString("DeleteActivityConfirmation", _resourceCulture);
            }
        }
        
        public static string DeleteActivityConfirmationHeader {
            get {
                return ResourceManager.GetString("DeleteActivityConfirmationHeader", _resourceCulture);
            }
        }
        
        public static string DeleteActivityDescription {
            get {
                return ResourceManager.GetString("DeleteActivityDescription", _resourceCulture);
            }
        }
        
        public static string DeleteActivityHyperlinkText {
            get {
                return ResourceManager.GetString("DeleteActivityHyperlinkText", _resourceCulture);
            }
        }
        
        public static string DisplayDevicesPopUpHeader {
            get {
                return ResourceManager.GetString("DisplayDevicesPopUpHeader", _resourceCulture);
            }
        }
        
        public static string EntertainmentTabHeader {
            get {
                return ResourceManager.GetString("EntertainmentTabHeader", _resourceCulture);
            }
        }
        
        public static string FaqActivityTitlePlural {
            get {
                return ResourceManager.GetString("FaqActivityTitlePlural", _resourceCulture);
            }
        }
        
        public static string FaqActivityTitleSingular {
            get {
                return ResourceManager.GetString("FaqActivityTitleSingular", _resourceCulture);
            }
        }
        
        public static string FaqInfoIconImagePath {
            get {
                return ResourceManager.GetString("FaqInfoIconImagePath", _resourceCulture);
            }
        }
        
        public static string HADevicesPopupHeader {
            get {
                return ResourceManager.GetString("HADevicesPopupHeader", _resourceCulture);
            }
        }
        
        public static string HCActivityInfo {
            get {
                return ResourceManager.GetString("HCActivityInfo", _resourceCulture);
            }
        }
        
        public static string HCOnlyActivity {
            get {
                return ResourceManager.GetString("HCOnlyActivity", _resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", _resourceCulture);
            }
        }
        
        public static string HelpDocId_WithActivities_WithWifi {
            get {
                return ResourceManager.GetString("HelpDocId_WithActivities_WithWifi", _resourceCulture);
            }
        }
        
        public static string HelpDocIDMolson {
            get {
                return ResourceManager.GetString("HelpDocIDMolson", _resourceCulture);
            }
        }
        
        public static string HelpDocIDRavenswood {
            get {
                return ResourceManager.GetString("HelpDocIDRavenswood", _resourceCulture);
            }
        }
        
        public static string HomeControlTabHeader {
            get {
                return ResourceManager.GetString("HomeControlTabHeader", _resourceCulture);
            }
        }
        
        public static string InfoPanelTitle {
            get {
                return ResourceManager.GetString("InfoPanelTitle", _resourceCulture);
            }
        }
        
        public static string InfoPanelVideoPathWhatsActivity {
            get {
                return ResourceManager.GetString("InfoPanelVideoPathWhatsActivity", _resourceCulture);
            }
        }
        
        public static string InfoPanelVideoTitleWhatsActivity {
            get {
                return ResourceManager.GetString("InfoPanelVideoTitleWhatsActivity", _resourceCulture);
            }
        }
        
        public static string LightControllerDescription {
            get {
                return ResourceManager.GetString("LightControllerDescription", _resourceCulture);
            }
        }
        
        public static string MaxActivitiesAdded {
            get {
                return ResourceManager.GetString("MaxActivitiesAdded", _resourceCulture);
            }
        }
        
        public static string MaxActivitiesText {
            get {
                return ResourceManager.GetString("MaxActivitiesText", _resourceCulture);
            }
        }
        
        public static string MsgforActivityCreationUsingHADevices {
            get {
                return ResourceManager.GetString("MsgforActivityCreationUsingHADevices", _resourceCulture);
            }
        }
        
        public static string MsgforWTVActivityCreation {
            get {
                return ResourceManager.GetString("MsgforWTVActivityCreation", _resourceCulture);
            }
        }
        
        public static string NoActivityDescription1 {
            get {
                return ResourceManager.GetString("NoActivityDescription1", _resourceCulture);
            }
        }
        
        public static string NoActivityDescription2 {
            get {
                return ResourceManager.GetString("NoActivityDescription2", _resourceCulture);
            }
        }
        
        public static string NoActivityErrorText {
            get {
                return ResourceManager.GetString("NoActivityErrorText", _resourceCulture);
            }
        }
        
        public static string NoHADevicesDescription {
            get {
                return ResourceManager.GetString("NoHADevicesDescription", _resourceCulture);
            }
        }
        
        public static string NotSetupActivityWarning {
            get {
                return ResourceManager.GetString("NotSetupActivityWarning", _resourceCulture);
            }
        }
        
        public static string OKText {
            get {
                return ResourceManager.GetString("OKText", _resourceCulture);
            }
        }
        
        public static string RemoveActivity {
            get {
                return ResourceManager.GetString("RemoveActivity", _resourceCulture);
            }
        }
        
        public static string ShowDetailsLinkText {
            get {
                return ResourceManager.GetString("ShowDetailsLinkText", _resourceCulture);
            }
        }
        
        public static string SyncInfoWhenNoActivities {
            get {
                return ResourceManager.GetString("SyncInfoWhenNoActivities", _resourceCulture);
            }
        }
        
        public static string TroubleShootText {
            get {
                return ResourceManager.GetString("TroubleShootText", _resourceCulture);
            }
        }
        
        public static string Videos {
            get {
                return ResourceManager.GetString("Videos", _resourceCulture);
            }
        }
        
        public static string ViewSettingsDescription {
            get {
                return ResourceManager.GetString("ViewSettingsDescription", _resourceCulture);
            }
        }
        
        public static string ViewSettingsDialogTitle {
            get {
                return ResourceManager.GetString("ViewSettingsDialogTitle", _resourceCulture);
            }
        }
        
        public static string ViewSettingsHeader {
            get {
                return ResourceManager.GetString("ViewSettingsHeader", _resourceCulture);
            }
        }
        
        public static string ViewSettingsHyperlinkText {
            get {
                return ResourceManager.GetString("ViewSettingsHyperlinkText", _resourceCulture);
            }
        }
        
        public static string WatchTVDescription {
            get {
                return ResourceManager.GetString("WatchTVDescription", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged("ActivitiesWithPartiallySupportedDevice", "ActivitiesWithPartiallySupportedDevices", "ActivityExample1", "ActivityExample2", "ActivityExample3", "ActivityExample4", "ActivityExample5", "ActivityExample6", "ActivityExample7", "ActivitySelectorHint", "ActivitySelectorTextWhenNoActivity", "AddActivitiesActionText", "AddActivityActionText", "AddActivityHyperlinkText", "AddActivityImagePath", "AddEditStepsToActivityText", "AddStepsToActivityDescription", "AddStepsToActivityText", "Cancel", "CannotAddActivityWithDevices", "Change", "ChangeSettingsDescription", "ChangeSettingsHyperlinkText", "Close", "ContactUs", "DeleteActivityAdditoinalInfo", "DeleteActivityCancel", "DeleteActivityConfirmation", "DeleteActivityConfirmationHeader", "DeleteActivityDescription", "DeleteActivityHyperlinkText", "DisplayDevicesPopUpHeader", "EntertainmentTabHeader", "FaqActivityTitlePlural", "FaqActivityTitleSingular", "FaqInfoIconImagePath", "HADevicesPopupHeader", "HCActivityInfo", "HCOnlyActivity", "Help", "HelpDocId_WithActivities_WithWifi", "HelpDocIDMolson", "HelpDocIDRavenswood", "HomeControlTabHeader", "InfoPanelTitle", "InfoPanelVideoPathWhatsActivity", "InfoPanelVideoTitleWhatsActivity", "LightControllerDescription", "MaxActivitiesAdded", "MaxActivitiesText", "MsgforActivityCreationUsingHADevices", "MsgforWTVActivityCreation", "NoActivityDescription1", "NoActivityDescription2", "NoActivityErrorText", "NoHADevicesDescription", "NotSetupActivityWarning", "OKText", "RemoveActivity", "ShowDetailsLinkText", "SyncInfoWhenNoActivities", "TroubleShootText", "Videos", "ViewSettingsDescription", "ViewSettingsDialogTitle", "ViewSettingsHeader", "ViewSettingsHyperlinkText", "WatchTVDescription");
        }
        
        public static string AddActivitiesActionTextFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, AddActivitiesActionText, arg0, arg1);
        }
        
        public static string DeleteActivityConfirmationFormat(object arg0) {
            return string.Format(_resourceCulture, DeleteActivityConfirmation, arg0);
        }
        
        public static string EntertainmentTabHeaderFormat(object arg0) {
            return string.Format(_resourceCulture, EntertainmentTabHeader, arg0);
        }
        
        public static string FaqActivityTitlePluralFormat(object arg0) {
            return string.Format(_resourceCulture, FaqActivityTitlePlural, arg0);
        }
        
        public static string FaqActivityTitleSingularFormat(object arg0) {
            return string.Format(_resourceCulture, FaqActivityTitleSingular, arg0);
        }
        
        public static string FaqInfoIconImagePathFormat(object arg0) {
            return string.Format(_resourceCulture, FaqInfoIconImagePath, arg0);
        }
        
        public static string HomeControlTabHeaderFormat(object arg0) {
            return string.Format(_resourceCulture, HomeControlTabHeader, arg0);
        }
        
        public static string InfoPanelVideoPathWhatsActivityFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, InfoPanelVideoPathWhatsActivity, arg0, arg1);
        }
        
        public static string MaxActivitiesAddedFormat(object arg0) {
            return string.Format(_resourceCulture, MaxActivitiesAdded, arg0);
        }
        
        public static string ViewSettingsDialogTitleFormat(object arg0) {
            return string.Format(_resourceCulture, ViewSettingsDialogTitle, arg0);
        }
        
        public static string ViewSettingsHeaderFormat(object arg0) {
            return string.Format(_resourceCulture, ViewSettingsHeader, arg0);
        }
        
        public class ResourceNames {
            
            public const string ActivitiesWithPartiallySupportedDevice = "ActivitiesWithPartiallySupportedDevice";

            public const string ActivitiesWithPartiallySupportedDevices = "ActivitiesWithPartiallySupportedDevices";

            public const string ActivityExample1 = "ActivityExample1";

            public const string ActivityExample2 = "ActivityExample2";

            public const string ActivityExample3 = "ActivityExample3";

            public const string ActivityExample4 = "ActivityExample4";

            public const string ActivityExample5 = "ActivityExample5";

            public const string ActivityExample6 = "ActivityExample6";

            public const string ActivityExample7 = "ActivityExample7";

            public const string ActivitySelectorHint = "ActivitySelectorHint";

            public const string ActivitySelectorTextWhenNoActivity = "ActivitySelectorTextWhenNoActivity";

            public const string AddActivitiesActionText = "AddActivitiesActionText";

            public const string AddActivityActionText = "AddActivityActionText";

            public const string AddActivityHyperlinkText = "AddActivityHyperlinkText";

            public const string AddActivityImagePath = "AddActivityImagePath";

            public const string AddEditStepsToActivityText = "AddEditStepsToActivityText";

            public const string AddStepsToActivityDescription = "AddStepsToActivityDescription";

            public const string AddStepsToActivityText = "AddStepsToActivityText";

            public const string Cancel = "Cancel";

            public const string CannotAddActivityWithDevices = "CannotAddActivityWithDevices";

            public const string Change = "Change";

            public const string ChangeSettingsDescription = "ChangeSettingsDescription";

            public const string ChangeSettingsHyperlinkText = "ChangeSettingsHyperlinkText";

            public const string Close = "Close";

            public const string ContactUs = "ContactUs";

            public const string DeleteActivityAdditoinalInfo = "DeleteActivityAdditoinalInfo";

            public const string DeleteActivityCancel = "DeleteActivityCancel";

            public const string DeleteActivityConfirmation = "DeleteActivityConfirmation";

            public const string DeleteActivityConfirmationHeader = "DeleteActivityConfirmationHeader";

            public const string DeleteActivityDescription = "DeleteActivityDescription";

            public const string DeleteActivityHyperlinkText = "DeleteActivityHyperlinkText";

            public const string DisplayDevicesPopUpHeader = "DisplayDevicesPopUpHeader";

            public const string EntertainmentTabHeader = "EntertainmentTabHeader";

            public const string FaqActivityTitlePlural = "FaqActivityTitlePlural";

            public const string FaqActivityTitleSingular = "FaqActivityTitleSingular";

            public const string FaqInfoIconImagePath = "FaqInfoIconImagePath";

            public const string HADevicesPopupHeader = "HADevicesPopupHeader";

            public const string HCActivityInfo = "HCActivityInfo";

            public const string HCOnlyActivity = "HCOnlyActivity";

            public const string Help = "Help";

            public const string HelpDocId_WithActivities_WithWifi = "HelpDocId_WithActivities_WithWifi";

            public const string HelpDocIDMolson = "HelpDocIDMolson";

            public const string HelpDocIDRavenswood = "HelpDocIDRavenswood";

            public const string HomeControlTabHeader = "HomeControlTabHeader";

            public const string InfoPanelTitle = "InfoPanelTitle";

            public const string InfoPanelVideoPathWhatsActivity = "InfoPanelVideoPathWhatsActivity";

            public const string InfoPanelVideoTitleWhatsActivity = "InfoPanelVideoTitleWhatsActivity";

            public const string LightControllerDescription = "LightControllerDescription";

            public const string MaxActivitiesAdded = "MaxActivitiesAdded";

            public const string MaxActivitiesText = "MaxActivitiesText";

            public const string MsgforActivityCreationUsingHADevices = "MsgforActivityCreationUsingHADevices";

            public const string MsgforWTVActivityCreation = "MsgforWTVActivityCreation";

            public const string NoActivityDescription1 = "NoActivityDescription1";

            public const string NoActivityDescription2 = "NoActivityDescription2";

            public const string NoActivityErrorText = "NoActivityErrorText";

            public const string NoHADevicesDescription = "NoHADevicesDescription";

            public const string NotSetupActivityWarning = "NotSetupActivityWarning";

            public const string OKText = "OKText";

            public const string RemoveActivity = "RemoveActivity";

            public const string ShowDetailsLinkText = "ShowDetailsLinkText";

            public const string SyncInfoWhenNoActivities = "SyncInfoWhenNoActivities";

            public const string TroubleShootText = "TroubleShootText";

            public const string Videos = "Videos";

            public const string ViewSettingsDescription = "ViewSettingsDescription";

            public const string ViewSettingsDialogTitle = "ViewSettingsDialogTitle";

            public const string ViewSettingsHeader = "ViewSettingsHeader";

            public const string ViewSettingsHyperlinkText = "ViewSettingsHyperlinkText";

            public const string WatchTVDescription = "WatchTVDescription";

            public ResourceNames()
            {
            }
        }
    }
}
