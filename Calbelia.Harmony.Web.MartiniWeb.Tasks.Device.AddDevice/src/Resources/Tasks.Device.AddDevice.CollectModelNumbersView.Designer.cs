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
    public class Tasks_Device_AddDevice_CollectModelNumbersView : ResourceObject
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        public Tasks_Device_AddDevice_CollectModelNumbersView()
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
                                "Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.CollectModelNumbersView",
                                typeof(Tasks_Device_AddDevice_CollectModelNumbersView).Assembly));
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

        public static string BackButton
        {
            get { return ResourceManager.GetString(ResourceNames.BackButton, _resourceCulture); }
        }

        public static string CopySettingsButton
        {
            get { return ResourceManager.GetString(ResourceNames.CopySettingsButton, _resourceCulture); }
        }

        public static string NextButton
        {
            get { return ResourceManager.GetString(ResourceNames.NextButton, _resourceCulture); }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[]
            {
                ResourceNames.BackButton,
                ResourceNames.CopySettingsButton,
                ResourceNames.NextButton
            });
        }

        public class ResourceNames
        {
            public const string BackButton = "BackButton";
            public const string CopySettingsButton = "CopySettingsButton";
            public const string NextButton = "NextButton";

            public ResourceNames()
            {
            }
        }
    }
}
