using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Threading;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [DebuggerNonUserCode]
    public class Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView : ResourceObject
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        public Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    lock (InternalSyncObject)
                    {
                        if (_resourceManager == null)
                        {
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager(
                                "Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.GuidedFlowDoYouWantMoreDeviceView",
                                typeof(Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

        public static string CancelButtonText
        {
            get { return ResourceManager.GetString(ResourceNames.CancelButtonText, _resourceCulture); }
        }

        public static string CancelConfirmationDoNotCancelButton
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationDoNotCancelButton, _resourceCulture); }
        }

        public static string CancelConfirmationProceedWithCancelButton
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationProceedWithCancelButton, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle1HasDevices
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle1HasDevices, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle1NoDevices
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle1NoDevices, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle2HasDevices
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle2HasDevices, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle2NoDevices
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle2NoDevices, _resourceCulture); }
        }

        public static string CancelConfirmationTitle
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationTitle, _resourceCulture); }
        }

        public static string CancelConfirmationTitleReturningUser
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationTitleReturningUser, _resourceCulture); }
        }

        public static string HelpDocument
        {
            get { return ResourceManager.GetString(ResourceNames.HelpDocument, _resourceCulture); }
        }

        public static string HelpLabel
        {
            get { return ResourceManager.GetString(ResourceNames.HelpLabel, _resourceCulture); }
        }

        public static string IPScanPopupContentText
        {
            get { return ResourceManager.GetString(ResourceNames.IPScanPopupContentText, _resourceCulture); }
        }

        public static string IPScanPopupHeaderText
        {
            get { return ResourceManager.GetString(ResourceNames.IPScanPopupHeaderText, _resourceCulture); }
        }

        public static string IPScanPopupScanNowText
        {
            get { return ResourceManager.GetString(ResourceNames.IPScanPopupScanNowText, _resourceCulture); }
        }

        public static string IPScanSkipButtonText
        {
            get { return ResourceManager.GetString(ResourceNames.IPScanSkipButtonText, _resourceCulture); }
        }

        public static string NextButtonText
        {
            get { return ResourceManager.GetString(ResourceNames.NextButtonText, _resourceCulture); }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[]
            {
                ResourceNames.CancelButtonText,
                ResourceNames.CancelConfirmationDoNotCancelButton,
                ResourceNames.CancelConfirmationProceedWithCancelButton,
                ResourceNames.CancelConfirmationSubTitle1HasDevices,
                ResourceNames.CancelConfirmationSubTitle1NoDevices,
                ResourceNames.CancelConfirmationSubTitle2HasDevices,
                ResourceNames.CancelConfirmationSubTitle2NoDevices,
                ResourceNames.CancelConfirmationTitle,
                ResourceNames.CancelConfirmationTitleReturningUser,
                ResourceNames.HelpDocument,
                ResourceNames.HelpLabel,
                ResourceNames.IPScanPopupContentText,
                ResourceNames.IPScanPopupHeaderText,
                ResourceNames.IPScanPopupScanNowText,
                ResourceNames.IPScanSkipButtonText,
                ResourceNames.NextButtonText
            });
        }

        public static string CancelConfirmationSubTitle1HasDevicesFormat(object arg0)
        {
            return string.Format(_resourceCulture, CancelConfirmationSubTitle1HasDevices, arg0);
        }

        public class ResourceNames
        {
            public const string CancelButtonText = "CancelButtonText";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1HasDevices = "CancelConfirmationSubTitle1HasDevices";
            public const string CancelConfirmationSubTitle1NoDevices = "CancelConfirmationSubTitle1NoDevices";
            public const string CancelConfirmationSubTitle2HasDevices = "CancelConfirmationSubTitle2HasDevices";
            public const string CancelConfirmationSubTitle2NoDevices = "CancelConfirmationSubTitle2NoDevices";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string CancelConfirmationTitleReturningUser = "CancelConfirmationTitleReturningUser";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";
            public const string IPScanPopupContentText = "IPScanPopupContentText";
            public const string IPScanPopupHeaderText = "IPScanPopupHeaderText";
            public const string IPScanPopupScanNowText = "IPScanPopupScanNowText";
            public const string IPScanSkipButtonText = "IPScanSkipButtonText";
            public const string NextButtonText = "NextButtonText";

            public ResourceNames()
            {
            }
        }
    }
}
