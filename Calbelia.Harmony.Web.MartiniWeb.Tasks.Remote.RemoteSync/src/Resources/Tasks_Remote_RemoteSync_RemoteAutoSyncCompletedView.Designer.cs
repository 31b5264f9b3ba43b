namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Resources;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView : ResourceObject
    {

        #region Class Members

        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        #endregion

        #region Ctor(s) and Finalizer(s)

        /// <summary>
        ///   Initializes a new instance of the <see cref="Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView" /> class.
        /// </summary>
        public Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView() { }

        #endregion

        public static object InternalSyncObject {
            get {
                if (_internalSyncObject == null) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }        
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.RemoteAutoSyncCompletedView", typeof(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView).Assembly));
                        }
                    } finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string AddDevicesorActivitiesHarmonyApp {
            get {
                return ResourceManager.GetString("AddDevicesorActivitiesHarmonyApp", _resourceCulture);
            }
        }

        public static string AdjustActivities {
            get {
                return ResourceManager.GetString("AdjustActivities", _resourceCulture);
            }
        }

        public static string AdjustDevices {
            get {
                return ResourceManager.GetString("AdjustDevices", _resourceCulture);
            }
        }

        public static string Harmony350ReadyText {
            get {
                return ResourceManager.GetString("Harmony350ReadyText", _resourceCulture);
            }
        }

        public static string UnplugandUseText {
            get {
                return ResourceManager.GetString("UnplugandUseText", _resourceCulture);
            }
        }

        public static string AdjustmentReminder {
            get {
                return ResourceManager.GetString("AdjustmentReminder", _resourceCulture);
            }
        }

        public static string AdjustmentReminder_WithActivities {
            get {
                return ResourceManager.GetString("AdjustmentReminder_WithActivities", _resourceCulture);
            }
        }

        public static string AdjustmentReminder_WithActivities_WithWifi {
            get {
                return ResourceManager.GetString("AdjustmentReminder_WithActivities_WithWifi", _resourceCulture);
            }
        }

        public static string BigTitle {
            get {
                return ResourceManager.GetString("BigTitle", _resourceCulture);
            }
        }

        public static string ChangeHarmonyLinkSettings {
            get {
                return ResourceManager.GetString("ChangeHarmonyLinkSettings", _resourceCulture);
            }
        }

        public static string FinishButton {
            get {
                return ResourceManager.GetString("FinishButton", _resourceCulture);
            }
        }

        public static string FinishandSignOutText {
            get {
                return ResourceManager.GetString("FinishandSignOutText", _resourceCulture);
            }
        }

        public static string FixButtons {
            get {
                return ResourceManager.GetString("FixButtons", _resourceCulture);
            }
        }

        public static string GetAnswers {
            get {
                return ResourceManager.GetString("GetAnswers", _resourceCulture);
            }
        }

        public static string HarmonyAppReady {
            get {
                return ResourceManager.GetString("HarmonyAppReady", _resourceCulture);
            }
        }

        public static string HarmonyLinkRemoteImagePath {
            get {
                return ResourceManager.GetString("HarmonyLinkRemoteImagePath", _resourceCulture);
            }
        }

        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }

        public static string HelpId {
            get {
                return ResourceManager.GetString("HelpId", _resourceCulture);
            }
        }

        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        public static string HowToVideoUrl {
            get {
                return ResourceManager.GetString("HowToVideoUrl", _resourceCulture);
            }
        }

        public static string HowToVideoUrlMolson {
            get {
                return ResourceManager.GetString("HowToVideoUrlMolson", _resourceCulture);
            }
        }

        public static string IfYouWantText {
            get {
                return ResourceManager.GetString("IfYouWantText", _resourceCulture);
            }
        }

        public static string NextButtonText {
            get {
                return ResourceManager.GetString("NextButtonText", _resourceCulture);
            }
        }

        public static string ReadytoUseText {
            get {
                return ResourceManager.GetString("ReadytoUseText", _resourceCulture);
            }
        }

        public static string RemoteImagePath {
            get {
                return ResourceManager.GetString("RemoteImagePath", _resourceCulture);
            }
        }

        public static string RemoteReady {
            get {
                return ResourceManager.GetString("RemoteReady", _resourceCulture);
            }
        }

        public static string ReturnMyHarmony {
            get {
                return ResourceManager.GetString("ReturnMyHarmony", _resourceCulture);
            }
        }

        public static string SetFavChannels {
            get {
                return ResourceManager.GetString("SetFavChannels", _resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        public static string UnplugRemoteText {
            get {
                return ResourceManager.GetString("UnplugRemoteText", _resourceCulture);
            }
        }

        public static string VideoHowTo {
            get {
                return ResourceManager.GetString("VideoHowTo", _resourceCulture);
            }
        }

        public static string VideoHowToUseHarmonyApp {
            get {
                return ResourceManager.GetString("VideoHowToUseHarmonyApp", _resourceCulture);
            }
        }

        public static string VideoWatch {
            get {
                return ResourceManager.GetString("VideoWatch", _resourceCulture);
            }
        }

        #region ResourceObject Methods

        public override void ResourceUpdated() {
            RaisePropertyChanged(new string[]{"AddDevicesorActivitiesHarmonyApp", 
                    "Harmony350ReadyText", 
                    "UnplugandUseText", 
                    "FinishandSignOutText", 
                    "AdjustActivities", 
                    "AdjustDevices", 
                    "AdjustmentReminder", 
                    "AdjustmentReminder_WithActivities", 
                    "AdjustmentReminder_WithActivities_WithWifi", 
                    "BigTitle", 
                    "ChangeHarmonyLinkSettings", 
                    "FinishButton", 
                    "FixButtons", 
                    "GetAnswers", 
                    "HarmonyAppReady", 
                    "HarmonyLinkRemoteImagePath", 
                    "HeaderText", 
                    "HelpId", 
                    "HelpLabel", 
                    "HowToVideoUrl", 
                    "HowToVideoUrlMolson", 
                    "IfYouWantText", 
                    "NextButtonText", 
                    "ReadytoUseText", 
                    "RemoteImagePath", 
                    "RemoteReady", 
                    "ReturnMyHarmony", 
                    "SetFavChannels", 
                    "Title", 
                    "UnplugRemoteText", 
                    "VideoHowTo", 
                    "VideoHowToUseHarmonyApp", 
                    "VideoWatch"});
        }

        #endregion

        #region Localized Parameterized String Methods

        public static string HarmonyLinkRemoteImagePathFormat(
            object arg0) {
            return string.Format(_resourceCulture, HarmonyLinkRemoteImagePath, arg0);
        }

        public static string HowToVideoUrlFormat(
            object arg0,
            object arg1) {
            return string.Format(_resourceCulture, HowToVideoUrl, arg0, arg1);
        }

        public static string HowToVideoUrlMolsonFormat(
            object arg0,
            object arg1) {
            return string.Format(_resourceCulture, HowToVideoUrlMolson, arg0, arg1);
        }

        public static string RemoteImagePathFormat(
            object arg0,
            object arg1) {
            return string.Format(_resourceCulture, RemoteImagePath, arg0, arg1);
        }
        #endregion


        #region Resource Key Names

        /// <summary>
        ///   Container class which holds the names of all resources contained in this class.
        /// </summary>
        public class ResourceNames
        {

            #region Class Members

            public const string AddDevicesorActivitiesHarmonyApp = "AddDevicesorActivitiesHarmonyApp";

            public const string Harmony350ReadyText = "Harmony350ReadyText";

            public const string UnplugandUseText = "UnplugandUseText";

            public const string AdjustActivities = "AdjustActivities";

            public const string FinishandSignOutText = "FinishandSignOutText";

            public const string AdjustDevices = "AdjustDevices";

            public const string AdjustmentReminder = "AdjustmentReminder";

            public const string AdjustmentReminder_WithActivities = "AdjustmentReminder_WithActivities";

            public const string AdjustmentReminder_WithActivities_WithWifi = "AdjustmentReminder_WithActivities_WithWifi";

            public const string BigTitle = "BigTitle";

            public const string ChangeHarmonyLinkSettings = "ChangeHarmonyLinkSettings";

            public const string FinishButton = "FinishButton";

            public const string FixButtons = "FixButtons";

            public const string GetAnswers = "GetAnswers";

            public const string HarmonyAppReady = "HarmonyAppReady";

            public const string HarmonyLinkRemoteImagePath = "HarmonyLinkRemoteImagePath";

            public const string HeaderText = "HeaderText";

            public const string HelpId = "HelpId";

            public const string HelpLabel = "HelpLabel";

            public const string HowToVideoUrl = "HowToVideoUrl";

            public const string HowToVideoUrlMolson = "HowToVideoUrlMolson";

            public const string IfYouWantText = "IfYouWantText";

            public const string NextButtonText = "NextButtonText";

            public const string ReadytoUseText = "ReadytoUseText";

            public const string RemoteImagePath = "RemoteImagePath";

            public const string RemoteReady = "RemoteReady";

            public const string ReturnMyHarmony = "ReturnMyHarmony";

            public const string SetFavChannels = "SetFavChannels";

            public const string Title = "Title";

            public const string UnplugRemoteText = "UnplugRemoteText";

            public const string VideoHowTo = "VideoHowTo";

            public const string VideoHowToUseHarmonyApp = "VideoHowToUseHarmonyApp";

            public const string VideoWatch = "VideoWatch";

            #endregion

            #region Ctor(s) and Finalizer(s)

            /// <summary>
            ///   Initializes a new instance of the <see cref="ResourceNames"/> class.
            /// </summary>
            public ResourceNames() { }
            #endregion
        }
        #endregion
    }
}
