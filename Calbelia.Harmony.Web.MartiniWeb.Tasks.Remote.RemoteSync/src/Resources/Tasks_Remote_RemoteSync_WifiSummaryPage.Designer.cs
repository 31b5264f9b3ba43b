namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources {
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_WifiSummaryPage : ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Remote_RemoteSync_WifiSummaryPage() {
        }

        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try	{
                        if ((_resourceManager == null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.WifiSummaryPage", typeof(Tasks_Remote_RemoteSync_WifiSummaryPage).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        public static string Activities
        {
            get {
                return ResourceManager.GetString("Activities", _resourceCulture);
            }
        }
        
        public static string BackButton
        {
            get {
                return ResourceManager.GetString("BackButton", _resourceCulture);
            }
        }
        
        public static string CancelButton
        {
            get {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationDoNotCancelButton
        {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationProceedWithCancelButton
        {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle1
        {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle2
        {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle
        {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }

        public static string ChannelControlSub
        {
            get {
                return ResourceManager.GetString("ChannelControlSub", _resourceCulture);
            }
        }
        
        public static string DefaultChannelNumber
        {
            get {
                return ResourceManager.GetString("DefaultChannelNumber", _resourceCulture);
            }
        }
        
        public static string Devices
        {
            get {
                return ResourceManager.GetString("Devices", _resourceCulture);
            }
        }
        
        public static string DevicesSub
        {
            get {
                return ResourceManager.GetString("DevicesSub", _resourceCulture);
            }
        }
        
        public static string EditText
        {
            get {
                return ResourceManager.GetString("EditText", _resourceCulture);
            }
        }
        
        public static string HeaderText
        {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        public static string HelpDocumentId
        {
            get {
                return ResourceManager.GetString("HelpDocumentId", _resourceCulture);
            }
        }
        
        public static string ImagePath
        {
            get {
                return ResourceManager.GetString("ImagePath", _resourceCulture);
            }
        }
        
        public static string Input
        {
            get {
                return ResourceManager.GetString("Input", _resourceCulture);
            }
        }
        
        public static string InputSub
        {
            get {
                return ResourceManager.GetString("InputSub", _resourceCulture);
            }
        }
        
        public static string IPAddress
        {
            get {
                return ResourceManager.GetString("IPAddress", _resourceCulture);
            }
        }
        
        public static string LearnMoreLabel
        {
            get {
                return ResourceManager.GetString("LearnMoreLabel", _resourceCulture);
            }
        }
        
        public static string NetworkName
        {
            get {
                return ResourceManager.GetString("NetworkName", _resourceCulture);
            }
        }
        
        public static string NetworkSettings
        {
            get {
                return ResourceManager.GetString("NetworkSettings", _resourceCulture);
            }
        }
        
        public static string NetworkStatus
        {
            get {
                return ResourceManager.GetString("NetworkStatus", _resourceCulture);
            }
        }
        
        public static string NetworkUnavailableText
        {
            get {
                return ResourceManager.GetString("NetworkUnavailableText", _resourceCulture);
            }
        }
        
        public static string NextButton
        {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        public static string NoInputSelectedText
        {
            get {
                return ResourceManager.GetString("NoInputSelectedText", _resourceCulture);
            }
        }
        
        public static string SSID
        {
            get {
                return ResourceManager.GetString("SSID", _resourceCulture);
            }
        }
        
        public static string Title
        {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }
        
        public static string TunerInput_DefaultChannelSuffix
        {
            get {
                return ResourceManager.GetString("TunerInput_DefaultChannelSuffix", _resourceCulture);
            }
        }
        
        public static string TunerInput_LastChannelSuffix
        {
            get {
                return ResourceManager.GetString("TunerInput_LastChannelSuffix", _resourceCulture);
            }
        }
        
        public static string TunerInput_SelectChannelSuffix
        {
            get {
                return ResourceManager.GetString("TunerInput_SelectChannelSuffix", _resourceCulture);
            }
        }
        
        public static string VolumeContolSub
        {
            get {
                return ResourceManager.GetString("VolumeContolSub", _resourceCulture);
            }
        }
        
        public class ResourceNames {

            public const string Activities = "Activities";

            public const string BackButton = "BackButton";

            public const string CancelButton = "CancelButton";

            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";

            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";

            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";

            public const string CancelConfirmationTitle = "CancelConfirmationTitle";

            public const string ChannelControlSub = "ChannelControlSub";

            public const string DefaultChannelNumber = "DefaultChannelNumber";

            public const string Devices = "Devices";

            public const string DevicesSub = "DevicesSub";

            public const string EditText = "EditText";

            public const string HeaderText = "HeaderText";

            public const string HelpDocumentId = "HelpDocumentId";

            public const string ImagePath = "ImagePath";

            public const string Input = "Input";

            public const string InputSub = "InputSub";

            public const string IPAddress = "IPAddress";

            public const string LearnMoreLabel = "LearnMoreLabel";

            public const string NetworkName = "NetworkName";

            public const string NetworkSettings = "NetworkSettings";

            public const string NetworkStatus = "NetworkStatus";

            public const string NetworkUnavailableText = "NetworkUnavailableText";

            public const string NextButton = "NextButton";

            public const string NoInputSelectedText = "NoInputSelectedText";

            public const string SSID = "SSID";

            public const string Title = "Title";

            public const string TunerInput_DefaultChannelSuffix = "TunerInput_DefaultChannelSuffix";

            public const string TunerInput_LastChannelSuffix = "TunerInput_LastChannelSuffix";

            public const string TunerInput_SelectChannelSuffix = "TunerInput_SelectChannelSuffix";

            public const string VolumeContolSub = "VolumeContolSub";
        }

        public override void ResourceUpdated()
        {
            base.RaisePropertyChanged(new System.String[] {
                        "Activities",
                        "BackButton",
                        "CancelButton",
                        "CancelConfirmationDoNotCancelButton",
                        "CancelConfirmationProceedWithCancelButton",
                        "CancelConfirmationSubTitle1",
                        "CancelConfirmationSubTitle2",
                        "CancelConfirmationTitle",
                        "ChannelControlSub",
                        "DefaultChannelNumber",
                        "Devices",
                        "DevicesSub",
                        "EditText",
                        "HeaderText",
                        "HelpDocumentId",
                        "ImagePath",
                        "Input",
                        "InputSub",
                        "IPAddress",
                        "LearnMoreLabel",
                        "NetworkName",
                        "NetworkSettings",
                        "NetworkStatus",
                        "NetworkUnavailableText",
                        "NextButton",
                        "NoInputSelectedText",
                        "SSID",
                        "Title",
                        "TunerInput_DefaultChannelSuffix",
                        "TunerInput_LastChannelSuffix",
                        "TunerInput_SelectChannelSuffix",
                        "VolumeContolSub"});
        }

        public static string ImagePathFormat(object arg0)
        {
            return string.Format(_resourceCulture, ImagePath, new object[] {arg0});
        }

        public static string InputFormat(object arg0)
        {
            return string.Format(_resourceCulture, Input, new object[] {arg0});
        }

        public static string IPAddressFormat(object arg0)
        {
            return string.Format(_resourceCulture, IPAddress, new object[] {arg0});
        }

        public static string NetworkUnavailableTextFormat(object arg0)
        {
            return string.Format(_resourceCulture, NetworkUnavailableText, new object[] {arg0});
        }

        public static string SSIDFormat(object arg0)
        {
            return string.Format(_resourceCulture, SSID, new object[] {arg0});
        }
    }
}
