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
    public class Tasks_Device_AddDevice_GuidedFlowModelSearchView : ResourceObject
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        public Tasks_Device_AddDevice_GuidedFlowModelSearchView()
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
                                "Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.GuidedFlowModelSearchView",
                                typeof(Tasks_Device_AddDevice_GuidedFlowModelSearchView).Assembly));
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

        public static string CancelButton
        {
            get { return ResourceManager.GetString(ResourceNames.CancelButton, _resourceCulture); }
        }

        public static string CancelConfirmationDoNotCancelButton
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationDoNotCancelButton, _resourceCulture); }
        }

        public static string CancelConfirmationProceedWithCancelButton
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationProceedWithCancelButton, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle1
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle1, _resourceCulture); }
        }

        public static string CancelConfirmationSubTitle1WithNoData
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationSubTitle1WithNoData, _resourceCulture); }
        }

        public static string CancelConfirmationTitle
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationTitle, _resourceCulture); }
        }

        public static string CancelConfirmationTitleWithNoData
        {
            get { return ResourceManager.GetString(ResourceNames.CancelConfirmationTitleWithNoData, _resourceCulture); }
        }

        public static string HelpDocument
        {
            get { return ResourceManager.GetString(ResourceNames.HelpDocument, _resourceCulture); }
        }

        public static string HelpLabel
        {
            get { return ResourceManager.GetString(ResourceNames.HelpLabel, _resourceCulture); }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[]
            {
                ResourceNames.CancelButton,
                ResourceNames.CancelConfirmationDoNotCancelButton,
                ResourceNames.CancelConfirmationProceedWithCancelButton,
                ResourceNames.CancelConfirmationSubTitle1,
                ResourceNames.CancelConfirmationSubTitle1WithNoData,
                ResourceNames.CancelConfirmationTitle,
                ResourceNames.CancelConfirmationTitleWithNoData,
                ResourceNames.HelpDocument,
                ResourceNames.HelpLabel
            });
        }

        public class ResourceNames
        {
            public const string CancelButton = "CancelButton";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle1WithNoData = "CancelConfirmationSubTitle1WithNoData";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string CancelConfirmationTitleWithNoData = "CancelConfirmationTitleWithNoData";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";

            public ResourceNames()
            {
            }
        }
    }
}
