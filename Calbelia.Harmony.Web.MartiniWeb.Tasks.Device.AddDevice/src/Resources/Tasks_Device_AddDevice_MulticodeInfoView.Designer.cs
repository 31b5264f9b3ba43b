namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource getter, returning localized strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_MulticodeInfoView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject = null;
        private static global::System.Globalization.CultureInfo _resourceCulture;
      	
        public static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((_resourceManager == null))
                {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null))
        	            {
                            System.Threading.Interlocked.Exchange(
                                ref _resourceManager, 
                                new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.MulticodeInfoView",
        		                                    typeof(Tasks_Device_AddDevice_MulticodeInfoView).Assembly));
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
        
        /// <summary>
        ///   Looks up a localized string similar to Harmony setup requires that the component device power on code choices are listed. To do so, you may need to cancel this installation and start over..
        /// </summary>
        public static string AddDeviceInformationText
        {
            get
            {
                return ResourceManager.GetString("AddDeviceInformationText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string BackText
        {
            get
            {
                return ResourceManager.GetString("BackText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NO, CANCEL.
        /// </summary>
        public static string CancelConfirmationDoNotCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YES, PROCEED WITH CANCEL.
        /// </summary>
        public static string CancelConfirmationProceedWithCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any changes you have made will not be saved..
        /// </summary>
        public static string CancelConfirmationSubTitle1
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to cancel installation?.
        /// </summary>
        public static string CancelConfirmationSubTitle2
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CANCEL.
        /// </summary>
        public static string CancelText
        {
            get
            {
                return ResourceManager.GetString("CancelText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to cancel changes?.
        /// </summary>
        public static string CancelTitle
        {
            get
            {
                return ResourceManager.GetString("CancelTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Harmony setup requires that device settings are accurate. To complete this step, you may need to cancel this installation and start over..
        /// </summary>
        public static string DeviceSettingsInformationText
        {
            get
            {
                return ResourceManager.GetString("DeviceSettingsInformationText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FaqIconPath
        {
            get
            {
                return ResourceManager.GetString("FaqIconPath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Learn More.
        /// </summary>
        public static string FaqText
        {
            get
            {
                return ResourceManager.GetString("FaqText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        public static string FinishText
        {
            get
            {
                return ResourceManager.GetString("FinishText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DEVICES REQUIRE ADDITIONAL INFORMATION.
        /// </summary>
        public static string Header
        {
            get
            {
                return ResourceManager.GetString("Header", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string NextText
        {
            get
            {
                return ResourceManager.GetString("NextText", _resourceCulture);
            }
        }
        public static string AddDeviceInformationTextFormat(object arg0)
        {
            return string.Format(_resourceCulture, AddDeviceInformationText, arg0);
        }
        public static string DeviceSettingsInformationTextFormat(object arg0)
        {
            return string.Format(_resourceCulture, DeviceSettingsInformationText, arg0);
        }
        public static string FaqIconPathFormat(object arg0)
        {
            return string.Format(_resourceCulture, FaqIconPath, arg0);
        }
    	
        #region Methods

        public override void ResourceUpdated()
        {
            RaisePropertyChanged(new string[] {
    			"AddDeviceInformationText", 
    			"BackText", 
    			"CancelConfirmationDoNotCancelButton", 
    			"CancelConfirmationProceedWithCancelButton", 
    			"CancelConfirmationSubTitle1", 
    			"CancelConfirmationSubTitle2", 
    			"CancelText", 
    			"CancelTitle", 
    			"DeviceSettingsInformationText", 
    			"FaqIconPath", 
    			"FaqText", 
    			"FinishText", 
    			"Header", 
                "NextText" 
            });
        }

        #endregion

        #region Index Class
        public class ResourceNames
        {
            public const string AddDeviceInformationText = "AddDeviceInformationText";
            public const string BackText = "BackText";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            public const string CancelText = "CancelText";
            public const string CancelTitle = "CancelTitle";
            public const string DeviceSettingsInformationText = "DeviceSettingsInformationText";
            public const string FaqIconPath = "FaqIconPath";
            public const string FaqText = "FaqText";
            public const string FinishText = "FinishText";
            public const string Header = "Header";
            public const string NextText = "NextText"; 
        }
        #endregion
    }
}
