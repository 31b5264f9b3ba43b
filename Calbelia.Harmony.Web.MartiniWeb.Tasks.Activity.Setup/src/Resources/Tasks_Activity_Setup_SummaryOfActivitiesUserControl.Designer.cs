using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_SummaryOfActivitiesUserControl: ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Activity_Setup_SummaryOfActivitiesUserControl() {}

        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((object.ReferenceEquals(_resourceManager, null))) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.Sum" +
                                            "maryOfActivitiesUserControl", typeof(Tasks_Activity_Setup_SummaryOfActivitiesUserControl).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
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
        
        public static string Added0Activities {
            get {
                return ResourceManager.GetString("Added0Activities", _resourceCulture);
            }
        }
        
        public static string Added1Activity {
            get {
                return ResourceManager.GetString("Added1Activity", _resourceCulture);
            }
        }
        
        public static string AddedNActivities {
            get {
                return ResourceManager.GetString("AddedNActivities", _resourceCulture);
            }
        }
        
        public static string AddedWatchTVActivity {
            get {
                return ResourceManager.GetString("AddedWatchTVActivity", _resourceCulture);
            }
        }
        
        public static string AddMoreActivitiesFor0Added {
            get {
                return ResourceManager.GetString("AddMoreActivitiesFor0Added", _resourceCulture);
            }
        }
        
        public static string AddMoreActivitiesForNAdded {
            get {
                return ResourceManager.GetString("AddMoreActivitiesForNAdded", _resourceCulture);
            }
        }
        
        public static string AddWatchTV {
            get {
                return ResourceManager.GetString("AddWatchTV", _resourceCulture);
            }
        }
        
        public static string AppHueDeviceInfoText {
            get {
                return ResourceManager.GetString("AppHueDeviceInfoText", _resourceCulture);
            }
        }
        
        public static string ControlMultipleDevice {
            get {
                return ResourceManager.GetString("ControlMultipleDevice", _resourceCulture);
            }
        }
        
        public static string DeleteLater {
            get {
                return ResourceManager.GetString("DeleteLater", _resourceCulture);
            }
        }
        
        public static string DeleteText {
            get {
                return ResourceManager.GetString("DeleteText", _resourceCulture);
            }
        }
        
        public static string DeviceFaqWarningText {
            get {
                return ResourceManager.GetString("DeviceFaqWarningText", _resourceCulture);
            }
        }
        
        public static string DevicesText {
            get {
                return ResourceManager.GetString("DevicesText", _resourceCulture);
            }
        }
        
        public static string EditText {
            get {
                return ResourceManager.GetString("EditText", _resourceCulture);
            }
        }

        public static string EntertainmentText
        {
            get
            {
                return ResourceManager.GetString("EntertainmentText", _resourceCulture);
            }
        }
		
        public static string FaqActivityTitle {
            get {
                return ResourceManager.GetString("FaqActivityTitle", _resourceCulture);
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
        
        public static string HADevicesInfo {
            get {
                return ResourceManager.GetString("HADevicesInfo", _resourceCulture);
            }
        }
        
        public static string HADevicesPopupHeader {
            get {
                return ResourceManager.GetString("HADevicesPopupHeader", _resourceCulture);
            }
        }
        
        public static string HCOnlyActivity {
            get {
                return ResourceManager.GetString("HCOnlyActivity", _resourceCulture);
            }
        }
        
        public static string HCProductHADeviceInfo {
            get {
                return ResourceManager.GetString("HCProductHADeviceInfo", _resourceCulture);
            }
        }
        
        public static string HomeControlText {
            get {
                return ResourceManager.GetString("HomeControlText", _resourceCulture);
            }
        }
        
        public static string HueDeviceInfoText {
            get {
                return ResourceManager.GetString("HueDeviceInfoText", _resourceCulture);
            }
        }
        
        public static string HueOnlyDeviceInfoText {
            get {
                return ResourceManager.GetString("HueOnlyDeviceInfoText", _resourceCulture);
            }
        }
        
        public static string LearnActivities {
            get {
                return ResourceManager.GetString("LearnActivities", _resourceCulture);
            }
        }
        
        public static string MoreInfoTextPlural {
            get {
                return ResourceManager.GetString("MoreInfoTextPlural", _resourceCulture);
            }
        }
        
        public static string MoreInfoTextSingular {
            get {
                return ResourceManager.GetString("MoreInfoTextSingular", _resourceCulture);
            }
        }
        
        public static string MsgforActivityCreationUsingHADevices {
            get {
                return ResourceManager.GetString("MsgforActivityCreationUsingHADevices", _resourceCulture);
            }
        }
        
        public static string NoWatchTVActivityTempleton {
            get {
                return ResourceManager.GetString("NoWatchTVActivityTempleton", _resourceCulture);
            }
        }
        
        public static string OKText {
            get {
                return ResourceManager.GetString("OKText", _resourceCulture);
            }
        }
        
        public static string QuickTipsHelpDocument {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string QuickTipsText {
            get {
                return ResourceManager.GetString("QuickTipsText", _resourceCulture);
            }
        }
        
        public static string RemainingActivities {
            get {
                return ResourceManager.GetString("RemainingActivities", _resourceCulture);
            }
        }
        
        public static string RemainingActivitiesMaxLimit {
            get {
                return ResourceManager.GetString("RemainingActivitiesMaxLimit", _resourceCulture);
            }
        }
        
        public static string ShowDetailsLinkText {
            get {
                return ResourceManager.GetString("ShowDetailsLinkText", _resourceCulture);
            }
        }
        
        public static string StatusTipForHarmony350 {
            get {
                return ResourceManager.GetString("StatusTipForHarmony350", _resourceCulture);
            }
        }
        
        public static string StatusTipSomeActivities {
            get {
                return ResourceManager.GetString("StatusTipSomeActivities", _resourceCulture);
            }
        }
        
        public static string StatusTipSomeActivitiesHarmonyApp {
            get {
                return ResourceManager.GetString("StatusTipSomeActivitiesHarmonyApp", _resourceCulture);
            }
        }
        
        public static string StatusTipZeroActivities {
            get {
                return ResourceManager.GetString("StatusTipZeroActivities", _resourceCulture);
            }
        }
        
        public static string SyncStatusTipSomeActivities {
            get {
                return ResourceManager.GetString("SyncStatusTipSomeActivities", _resourceCulture);
            }
        }
        
        public static string VideoHowTo {
            get {
                return ResourceManager.GetString("VideoHowTo", _resourceCulture);
            }
        }
        
        public static string VideoTitle {
            get {
                return ResourceManager.GetString("VideoTitle", _resourceCulture);
            }
        }
        
        public static string VideoUrl {
            get {
                return ResourceManager.GetString("VideoUrl", _resourceCulture);
            }
        }
        
        public static string VideoWatch {
            get {
                return ResourceManager.GetString("VideoWatch", _resourceCulture);
            }
        }
        
        public static string WarningForNoActivity {
            get {
                return ResourceManager.GetString("WarningForNoActivity", _resourceCulture);
            }
        }
        
        public static string WarningForNoActivityHarmonyLink {
            get {
                return ResourceManager.GetString("WarningForNoActivityHarmonyLink", _resourceCulture);
            }
        }
        
        public static string WarningForNoActivityTempleton {
            get {
                return ResourceManager.GetString("WarningForNoActivityTempleton", _resourceCulture);
            }
        }
        
        public static string WatchTVDescription {
            get {
                return ResourceManager.GetString("WatchTVDescription", _resourceCulture);
            }
        }
        
        public static string WatchVideo {
            get {
                return ResourceManager.GetString("WatchVideo", _resourceCulture);
            }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[] { ResourceNames.Added0Activities, ResourceNames.Added1Activity, ResourceNames.AddedNActivities, ResourceNames.AddedWatchTVActivity, ResourceNames.AddMoreActivitiesFor0Added, ResourceNames.AddMoreActivitiesForNAdded, ResourceNames.AddWatchTV, ResourceNames.AppHueDeviceInfoText, ResourceNames.ControlMultipleDevice, ResourceNames.DeleteLater, ResourceNames.DeleteText, ResourceNames.DeviceFaqWarningText, ResourceNames.DevicesText, ResourceNames.EditText, ResourceNames.EntertainmentText, ResourceNames.FaqActivityTitle, ResourceNames.FaqActivityTitlePlural, ResourceNames.FaqActivityTitleSingular, ResourceNames.HADevicesInfo, ResourceNames.HADevicesPopupHeader, ResourceNames.HCOnlyActivity, ResourceNames.HCProductHADeviceInfo, ResourceNames.HomeControlText, ResourceNames.HueDeviceInfoText, ResourceNames.HueOnlyDeviceInfoText, ResourceNames.LearnActivities, ResourceNames.MoreInfoTextPlural, ResourceNames.MoreInfoTextSingular, ResourceNames.MsgforActivityCreationUsingHADevices, ResourceNames.NoWatchTVActivityTempleton, ResourceNames.OKText, ResourceNames.QuickTipsHelpDocument, ResourceNames.QuickTipsText, ResourceNames.RemainingActivities, ResourceNames.RemainingActivitiesMaxLimit, ResourceNames.ShowDetailsLinkText, ResourceNames.StatusTipForHarmony350, ResourceNames.StatusTipSomeActivities, ResourceNames.StatusTipSomeActivitiesHarmonyApp, ResourceNames.StatusTipZeroActivities, ResourceNames.SyncStatusTipSomeActivities, ResourceNames.VideoHowTo, ResourceNames.VideoTitle, ResourceNames.VideoUrl, ResourceNames.VideoWatch, ResourceNames.WarningForNoActivity, ResourceNames.WarningForNoActivityHarmonyLink, ResourceNames.WarningForNoActivityTempleton, ResourceNames.WatchTVDescription, ResourceNames.WatchVideo });
        }

        public class ResourceNames
        {
            public const string Added0Activities = "Added0Activities";
            public const string Added1Activity = "Added1Activity";
            public const string AddedNActivities = "AddedNActivities";
            public const string AddedWatchTVActivity = "AddedWatchTVActivity";
            public const string AddMoreActivitiesFor0Added = "AddMoreActivitiesFor0Added";
            public const string AddMoreActivitiesForNAdded = "AddMoreActivitiesForNAdded";
            public const string AddWatchTV = "AddWatchTV";
            public const string AppHueDeviceInfoText = "AppHueDeviceInfoText";
            public const string ControlMultipleDevice = "ControlMultipleDevice";
            public const string DeleteLater = "DeleteLater";
            public const string DeleteText = "DeleteText";
            public const string DeviceFaqWarningText = "DeviceFaqWarningText";
            public const string DevicesText = "DevicesText";
            public const string EditText = "EditText";
            public const string EntertainmentText = "EntertainmentText";
            public const string FaqActivityTitle = "FaqActivityTitle";
            public const string FaqActivityTitlePlural = "FaqActivityTitlePlural";
            public const string FaqActivityTitleSingular = "FaqActivityTitleSingular";
            public const string HADevicesInfo = "HADevicesInfo";
            public const string HADevicesPopupHeader = "HADevicesPopupHeader";
            public const string HCOnlyActivity = "HCOnlyActivity";
            public const string HCProductHADeviceInfo = "HCProductHADeviceInfo";
            public const string HomeControlText = "HomeControlText";
            public const string HueDeviceInfoText = "HueDeviceInfoText";
            public const string HueOnlyDeviceInfoText = "HueOnlyDeviceInfoText";
            public const string LearnActivities = "LearnActivities";
            public const string MoreInfoTextPlural = "MoreInfoTextPlural";
            public const string MoreInfoTextSingular = "MoreInfoTextSingular";
            public const string MsgforActivityCreationUsingHADevices = "MsgforActivityCreationUsingHADevices";
            public const string NoWatchTVActivityTempleton = "NoWatchTVActivityTempleton";
            public const string OKText = "OKText";
            public const string QuickTipsHelpDocument = "QuickTipsHelpDocument";
            public const string QuickTipsText = "QuickTipsText";
            public const string RemainingActivities = "RemainingActivities";
            public const string RemainingActivitiesMaxLimit = "RemainingActivitiesMaxLimit";
            public const string ShowDetailsLinkText = "ShowDetailsLinkText";
            public const string StatusTipForHarmony350 = "StatusTipForHarmony350";
            public const string StatusTipSomeActivities = "StatusTipSomeActivities";
            public const string StatusTipSomeActivitiesHarmonyApp = "StatusTipSomeActivitiesHarmonyApp";
            public const string StatusTipZeroActivities = "StatusTipZeroActivities";
            public const string SyncStatusTipSomeActivities = "SyncStatusTipSomeActivities";
            public const string VideoHowTo = "VideoHowTo";
            public const string VideoTitle = "VideoTitle";
            public const string VideoUrl = "VideoUrl";
            public const string VideoWatch = "VideoWatch";
            public const string WarningForNoActivity = "WarningForNoActivity";
            public const string WarningForNoActivityHarmonyLink = "WarningForNoActivityHarmonyLink";
            public const string WarningForNoActivityTempleton = "WarningForNoActivityTempleton";
            public const string WatchTVDescription = "WatchTVDescription";
            public const string WatchVideo = "WatchVideo";
        }        

        public static string AddedNActivitiesFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, AddedNActivities, arg0, arg1);
        }

        public static string Added1ActivityFormat(object arg0) {
            return string.Format(_resourceCulture, Added1Activity, arg0);
        }

        public static string FaqActivityTitleSingularFormat(object arg0) {
            return string.Format(_resourceCulture, FaqActivityTitleSingular, arg0);
        }

        public static string FaqActivityTitlePluralFormat(object arg0) {
            return string.Format(_resourceCulture, FaqActivityTitlePlural, arg0);
        }

        public static string VideoUrlFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, VideoUrl, arg0, arg1);
        }

        public static string RemainingActivitiesFormat(object arg0) {
            return string.Format(_resourceCulture, RemainingActivities, arg0);
        }
    }
}
