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
    public class Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl : ResourceObject
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        public Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl()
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
                                "Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.GuidedFlowRemoteHandyUserControl",
                                typeof(Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl).Assembly));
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

        public static string LearnMoreDocumentId
        {
            get { return ResourceManager.GetString(ResourceNames.LearnMoreDocumentId, _resourceCulture); }
        }

        public static string NextTip
        {
            get { return ResourceManager.GetString(ResourceNames.NextTip, _resourceCulture); }
        }

        public static string NextTipSelected
        {
            get { return ResourceManager.GetString(ResourceNames.NextTipSelected, _resourceCulture); }
        }

        public static string NoText
        {
            get { return ResourceManager.GetString(ResourceNames.NoText, _resourceCulture); }
        }

        public static string QuickTipsText
        {
            get { return ResourceManager.GetString(ResourceNames.QuickTipsText, _resourceCulture); }
        }

        public static string SecondaryTitle
        {
            get { return ResourceManager.GetString(ResourceNames.SecondaryTitle, _resourceCulture); }
        }

        public static string WhyAskingAnswer
        {
            get { return ResourceManager.GetString(ResourceNames.WhyAskingAnswer, _resourceCulture); }
        }

        public static string WhyAskingAnswerForMultiCode
        {
            get { return ResourceManager.GetString(ResourceNames.WhyAskingAnswerForMultiCode, _resourceCulture); }
        }

        public static string WhyAskingTitle
        {
            get { return ResourceManager.GetString(ResourceNames.WhyAskingTitle, _resourceCulture); }
        }

        public static string YesText
        {
            get { return ResourceManager.GetString(ResourceNames.YesText, _resourceCulture); }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[]
            {
                ResourceNames.LearnMoreDocumentId,
                ResourceNames.NextTip,
                ResourceNames.NextTipSelected,
                ResourceNames.NoText,
                ResourceNames.QuickTipsText,
                ResourceNames.SecondaryTitle,
                ResourceNames.WhyAskingAnswer,
                ResourceNames.WhyAskingAnswerForMultiCode,
                ResourceNames.WhyAskingTitle,
                ResourceNames.YesText
            });
        }

        public static string SecondaryTitleFormat(object arg0)
        {
            return string.Format(_resourceCulture, SecondaryTitle, arg0);
        }

        public class ResourceNames
        {
            public const string LearnMoreDocumentId = "LearnMoreDocumentId";
            public const string NextTip = "NextTip";
            public const string NextTipSelected = "NextTipSelected";
            public const string NoText = "NoText";
            public const string QuickTipsText = "QuickTipsText";
            public const string SecondaryTitle = "SecondaryTitle";
            public const string WhyAskingAnswer = "WhyAskingAnswer";
            public const string WhyAskingAnswerForMultiCode = "WhyAskingAnswerForMultiCode";
            public const string WhyAskingTitle = "WhyAskingTitle";
            public const string YesText = "YesText";

            public ResourceNames()
            {
            }
        }
    }
}
