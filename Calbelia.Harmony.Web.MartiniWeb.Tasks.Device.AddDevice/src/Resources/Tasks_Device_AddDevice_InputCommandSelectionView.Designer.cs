namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource getter, returning localized strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_InputCommandSelectionView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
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
                                new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.InputCommandSelectionView",
        		                                    typeof(Tasks_Device_AddDevice_InputCommandSelectionView).Assembly));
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
        ///   Looks up a localized string similar to Harmony will create a new input indicator ON/OFF command.
        ///This is typically used on TVs and projectors that do not have a specific ON/OFF command.
        ///For example, when you select a GAME channel on your TV, it will also go to an activity..
        /// </summary>
        public static string AutoCreateCommandDescription
        {
            get
            {
                return ResourceManager.GetString("AutoCreateCommandDescription", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string BackButton
        {
            get
            {
                return ResourceManager.GetString("BackButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This selection has an ON/OFF in addition to the input indicator, such as to a TV or projector.
        ///This will likely cause a delay when energized by a Harmony hub..
        /// </summary>
        public static string ExistingCommandDescription
        {
            get
            {
                return ResourceManager.GetString("ExistingCommandDescription", _resourceCulture);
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
        ///   Looks up a localized string similar to Learn more..
        /// </summary>
        public static string LearnMore
        {
            get
            {
                return ResourceManager.GetString("LearnMore", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string LearnMoreID
        {
            get
            {
                return ResourceManager.GetString("LearnMoreID", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SELECT POWER COMMAND FOR DISCONNECTED INPUT.
        /// </summary>
        public static string ListHeaderText
        {
            get
            {
                return ResourceManager.GetString("ListHeaderText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An input is always on or the command cannot be changed by Harmony.
        ///No command will be sent on this input..
        /// </summary>
        public static string NewCommandDescription
        {
            get
            {
                return ResourceManager.GetString("NewCommandDescription", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string NextButton
        {
            get
            {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        public static string SelectAutoCreateCommandOptionFormat(object arg0)
        {
            return string.Format(_resourceCulture, SelectAutoCreateCommandOption, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Request {0}.
        /// </summary>
        public static string SelectAutoCreateCommandOption
        {
            get
            {
                return ResourceManager.GetString("SelectAutoCreateCommandOption", _resourceCulture);
            }
        }
        public static string SelectExistingCommandOptionFormat(object arg0)
        {
            return string.Format(_resourceCulture, SelectExistingCommandOption, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select existing {0}.
        /// </summary>
        public static string SelectExistingCommandOption
        {
            get
            {
                return ResourceManager.GetString("SelectExistingCommandOption", _resourceCulture);
            }
        }
        public static string SelectNewCommandOptionFormat(object arg0)
        {
            return string.Format(_resourceCulture, SelectNewCommandOption, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new {0}.
        /// </summary>
        public static string SelectNewCommandOption
        {
            get
            {
                return ResourceManager.GetString("SelectNewCommandOption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select option to proceed..
        /// </summary>
        public static string SelectToProceed
        {
            get
            {
                return ResourceManager.GetString("SelectToProceed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the device&apos;s input used.
        ///For example: HDMI1, DVI, COMPONENT, RGB, VGA, S1, USB, NETWORK. .
        /// </summary>
        public static string SubTitle
        {
            get
            {
                return ResourceManager.GetString("SubTitle", _resourceCulture);
            }
        }
        public static string TitleFixInputFormat(object arg0)
        {
            return string.Format(_resourceCulture, TitleFixInput, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjust {0}.
        /// </summary>
        public static string TitleFixInput
        {
            get
            {
                return ResourceManager.GetString("TitleFixInput", _resourceCulture);
            }
        }
        public static string TitleInputMissingFormat(object arg0)
        {
            return string.Format(_resourceCulture, TitleInputMissing, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select {0}.
        /// </summary>
        public static string TitleInputMissing
        {
            get
            {
                return ResourceManager.GetString("TitleInputMissing", _resourceCulture);
            }
        }
    	
        #region Methods

        public override void ResourceUpdated()
        {
            RaisePropertyChanged(new string[] {
    			"AutoCreateCommandDescription", 
    			"BackButton", 
    			"CancelButton", 
    			"ExistingCommandDescription", 
    			"FinishText", 
    			"LearnMore", 
    			"LearnMoreID", 
    			"ListHeaderText", 
    			"NewCommandDescription", 
    			"NextButton", 
    			"SelectAutoCreateCommandOption", 
    			"SelectExistingCommandOption", 
    			"SelectNewCommandOption", 
    			"SelectToProceed", 
    			"SubTitle", 
    			"TitleFixInput", 
                "TitleInputMissing" 
            });
        }

        #endregion

        #region Index Class
        public class ResourceNames
        {
            public const string AutoCreateCommandDescription = "AutoCreateCommandDescription";
            public const string BackButton = "BackButton";
            public const string CancelButton = "CancelButton";
            public const string ExistingCommandDescription = "ExistingCommandDescription";
            public const string FinishText = "FinishText";
            public const string LearnMore = "LearnMore";
            public const string LearnMoreID = "LearnMoreID";
            public const string ListHeaderText = "ListHeaderText";
            public const string NewCommandDescription = "NewCommandDescription";
            public const string NextButton = "NextButton";
            public const string SelectAutoCreateCommandOption = "SelectAutoCreateCommandOption";
            public const string SelectExistingCommandOption = "SelectExistingCommandOption";
            public const string SelectNewCommandOption = "SelectNewCommandOption";
            public const string SelectToProceed = "SelectToProceed";
            public const string SubTitle = "SubTitle";
            public const string TitleFixInput = "TitleFixInput";
            public const string TitleInputMissing = "TitleInputMissing"; 
        }
        #endregion
    }
}
