namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

    /// <summary>
    /// This class is auto-generated. Do not attempt to edit
    /// This class is a lookup for resource files. It associated a Language/Region specific string with an Attribute.
    /// </summary>

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_GuidedDeviceMetaDataView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        #region Fields
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        #endregion
        
        #region Public class to hold the names of each of the attributes
        public class ResourceNames
        {
        
            public const string CancelButtonText = "CancelButtonText";
        
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
        
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
        
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
        
            public const string CancelConfirmationSubTitle1WithNoData = "CancelConfirmationSubTitle1WithNoData";
        
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
        
            public const string CancelConfirmationTitleWithNoData = "CancelConfirmationTitleWithNoData";
        
            public const string HelpDocument_AVReceiverAmplifierHeaderKey = "HelpDocument_AVReceiverAmplifierHeaderKey";
        
            public const string HelpDocument_CableSatelliteHeaderKey = "HelpDocument_CableSatelliteHeaderKey";
        
            public const string HelpDocument_DisplayHeaderKey = "HelpDocument_DisplayHeaderKey";
        
            public const string HelpDocument_DvdVcrHeaderKey = "HelpDocument_DvdVcrHeaderKey";
        
            public const string HelpDocument_EmptyHeaderKey = "HelpDocument_EmptyHeaderKey";
        
            public const string HelpDocument_GameConsoleHeaderKey = "HelpDocument_GameConsoleHeaderKey";
        
            public const string HelpDocument_MediaCenterHeaderKey = "HelpDocument_MediaCenterHeaderKey";
        
            public const string HelpDocument_MusicPlayerHeaderKey = "HelpDocument_MusicPlayerHeaderKey";
        
            public const string HelpDocument_OtherHeaderKey = "HelpDocument_OtherHeaderKey";
        
            public const string HelpLabel = "HelpLabel";
        
            public const string NextButtonText = "NextButtonText";
        
            public const string PrevButtonText = "PrevButtonText";
        }
        #endregion

        #region Constructors

        public Tasks_Device_AddDevice_GuidedDeviceMetaDataView()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Object used for internal synchronization
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (Tasks_Device_AddDevice_GuidedDeviceMetaDataView._internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref Tasks_Device_AddDevice_GuidedDeviceMetaDataView._internalSyncObject, new object(), null);
                }

                return Tasks_Device_AddDevice_GuidedDeviceMetaDataView._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        /// <seealso cref="T:System.Resources.ResourceManager"/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try 
                    {
                        if (ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.GuidedDeviceMetaDataView", typeof(Tasks_Device_AddDevice_GuidedDeviceMetaDataView).Assembly));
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
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        /// <seealso cref="P:System.Threading.Thread.CurrentUICulture"/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        
        public static string CancelButtonText
        {
            get
            {
                return ResourceManager.GetString("CancelButtonText", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationDoNotCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationProceedWithCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle1
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle1WithNoData
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1WithNoData", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitleWithNoData
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitleWithNoData", _resourceCulture);
            }
        }
        
        public static string HelpDocument_AVReceiverAmplifierHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_AVReceiverAmplifierHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_CableSatelliteHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_CableSatelliteHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_DisplayHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_DisplayHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_DvdVcrHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_DvdVcrHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_EmptyHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_EmptyHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_GameConsoleHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_GameConsoleHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_MediaCenterHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_MediaCenterHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_MusicPlayerHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_MusicPlayerHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpDocument_OtherHeaderKey
        {
            get
            {
                return ResourceManager.GetString("HelpDocument_OtherHeaderKey", _resourceCulture);
            }
        }
        
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }
        
        public static string NextButtonText
        {
            get
            {
                return ResourceManager.GetString("NextButtonText", _resourceCulture);
            }
        }
        
        public static string PrevButtonText
        {
            get
            {
                return ResourceManager.GetString("PrevButtonText", _resourceCulture);
            }
        }
        #endregion

        #region Methods

        public override void ResourceUpdated()
        {
            base.RaisePropertyChanged(
                ResourceNames.CancelButtonText,
                ResourceNames.CancelConfirmationDoNotCancelButton,
                ResourceNames.CancelConfirmationProceedWithCancelButton,
                ResourceNames.CancelConfirmationSubTitle1,
                ResourceNames.CancelConfirmationSubTitle1WithNoData,
                ResourceNames.CancelConfirmationTitle,
                ResourceNames.CancelConfirmationTitleWithNoData,
                ResourceNames.HelpDocument_AVReceiverAmplifierHeaderKey,
                ResourceNames.HelpDocument_CableSatelliteHeaderKey,
                ResourceNames.HelpDocument_DisplayHeaderKey,
                ResourceNames.HelpDocument_DvdVcrHeaderKey,
                ResourceNames.HelpDocument_EmptyHeaderKey,
                ResourceNames.HelpDocument_GameConsoleHeaderKey,
                ResourceNames.HelpDocument_MediaCenterHeaderKey,
                ResourceNames.HelpDocument_MusicPlayerHeaderKey,
                ResourceNames.HelpDocument_OtherHeaderKey,
                ResourceNames.HelpLabel,
                ResourceNames.NextButtonText,
                ResourceNames.PrevButtonText);
        }
        #endregion
    }
}
