namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource getter, returning localized strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_InputSelection : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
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
                                new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.InputSelection",
        		                                    typeof(Tasks_Device_AddDevice_InputSelection).Assembly));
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
        ///   Looks up a localized string similar to Yes, proceed with cancel.
        /// </summary>
        public static string CancelConfirmationProceedWithCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any unsaved changes will be lost.
        /// </summary>
        public static string CancelConfirmationSubTitle1
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to continue cancelling installation?.
        /// </summary>
        public static string CancelConfirmationSubTitle2
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to cancel changes?.
        /// </summary>
        public static string CancelConfirmationTitle
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more input selections do not match the onscreen instructions.&lt;LineBreak&gt; If {0} input is already selected, select the same input again.&lt;LineBreak&gt; .
        /// </summary>
        public static string DifferentInputAudio
        {
            get
            {
                return ResourceManager.GetString("DifferentInputAudio", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more input selections do not match the onscreen instructions.&lt;LineBreak&gt; If {0} input is already selected, select the same input again.&lt;LineBreak&gt; .
        /// </summary>
        public static string DifferentInputDisplay
        {
            get
            {
                return ResourceManager.GetString("DifferentInputDisplay", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input selections do not match the onscreen instructions.&lt;LineBreak&gt; If the input is already selected, select the same input again.&lt;LineBreak&gt; .
        /// </summary>
        public static string DifferentNumber
        {
            get
            {
                return ResourceManager.GetString("DifferentNumber", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string HelpDocument
        {
            get
            {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string HelpDocumentReturningFlow
        {
            get
            {
                return ResourceManager.GetString("HelpDocumentReturningFlow", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to need HELP?.
        /// </summary>
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }
        public static string InputSelectionHeaderAudioFormat(object arg0)
        {
            return string.Format(_resourceCulture, InputSelectionHeaderAudio, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio out on {0}.
        /// </summary>
        public static string InputSelectionHeaderAudio
        {
            get
            {
                return ResourceManager.GetString("InputSelectionHeaderAudio", _resourceCulture);
            }
        }
        public static string InputSelectionHeaderDisplayFormat(object arg0)
        {
            return string.Format(_resourceCulture, InputSelectionHeaderDisplay, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display out on {0}.
        /// </summary>
        public static string InputSelectionHeaderDisplay
        {
            get
            {
                return ResourceManager.GetString("InputSelectionHeaderDisplay", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Settings.
        /// </summary>
        public static string InputSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("InputSettingsTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string LearnMoreDocument
        {
            get
            {
                return ResourceManager.GetString("LearnMoreDocument", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string LearnMoreDocumentReturningFlow
        {
            get
            {
                return ResourceManager.GetString("LearnMoreDocumentReturningFlow", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Learn More.
        /// </summary>
        public static string LearnMoreText
        {
            get
            {
                return ResourceManager.GetString("LearnMoreText", _resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string NoSelectionImagePlaceholder
        {
            get
            {
                return ResourceManager.GetString("NoSelectionImagePlaceholder", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AUDIO OUT.
        /// </summary>
        public static string RadioButtonGroupTitle
        {
            get
            {
                return ResourceManager.GetString("RadioButtonGroupTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input selections must be different for AUDIO OUT and DISPLAY.
        ///&lt;LineBreak&gt; .
        /// </summary>
        public static string SameButtonInput
        {
            get
            {
                return ResourceManager.GetString("SameButtonInput", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select each option for guidance..
        /// </summary>
        public static string SelectNote
        {
            get
            {
                return ResourceManager.GetString("SelectNote", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOTICE.
        /// </summary>
        public static string SetupStepHeader
        {
            get
            {
                return ResourceManager.GetString("SetupStepHeader", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input DEVICE.
        /// </summary>
        public static string Subtitle
        {
            get
            {
                return ResourceManager.GetString("Subtitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjust Input Settings.
        /// </summary>
        public static string TitleFixDevice
        {
            get
            {
                return ResourceManager.GetString("TitleFixDevice", _resourceCulture);
            }
        }
    	
        #region Methods

        public override void ResourceUpdated()
        {
            RaisePropertyChanged(new string[] {
    			"BackButton", 
    			"CancelButton", 
    			"CancelConfirmationDoNotCancelButton", 
    			"CancelConfirmationProceedWithCancelButton", 
    			"CancelConfirmationSubTitle1", 
    			"CancelConfirmationSubTitle2", 
    			"CancelConfirmationTitle", 
    			"DifferentInputAudio", 
    			"DifferentInputDisplay", 
    			"DifferentNumber", 
    			"HelpDocument", 
    			"HelpDocumentReturningFlow", 
    			"HelpLabel", 
    			"InputSelectionHeaderAudio", 
    			"InputSelectionHeaderDisplay", 
    			"InputSettingsTitle", 
                "LearnMoreDocument", 
    			"LearnMoreDocumentReturningFlow", 
    			"LearnMoreText", 
    			"NextButton", 
    			"NoSelectionImagePlaceholder", 
    			"RadioButtonGroupTitle", 
    			"SameButtonInput", 
    			"SelectNote", 
    			"SetupStepHeader", 
    			"Subtitle", 
    			"TitleFixDevice" 
            });
        }

        #endregion

        #region Index Class
        public class ResourceNames
        {
            public const string BackButton = "BackButton";
            public const string CancelButton = "CancelButton";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string DifferentInputAudio = "DifferentInputAudio";
            public const string DifferentInputDisplay = "DifferentInputDisplay";
            public const string DifferentNumber = "DifferentNumber";
            public const string HelpDocument = "HelpDocument";
            public const string HelpDocumentReturningFlow = "HelpDocumentReturningFlow";
            public const string HelpLabel = "HelpLabel";
            public const string InputSelectionHeaderAudio = "InputSelectionHeaderAudio";
            public const string InputSelectionHeaderDisplay = "InputSelectionHeaderDisplay";
            public const string InputSettingsTitle = "InputSettingsTitle";
            public const string LearnMoreDocument = "LearnMoreDocument"; 
            public const string LearnMoreDocumentReturningFlow = "LearnMoreDocumentReturningFlow";
            public const string LearnMoreText = "LearnMoreText";
            public const string NextButton = "NextButton";
            public const string NoSelectionImagePlaceholder = "NoSelectionImagePlaceholder";
            public const string RadioButtonGroupTitle = "RadioButtonGroupTitle";
            public const string SameButtonInput = "SameButtonInput";
            public const string SelectNote = "SelectNote";
            public const string SetupStepHeader = "SetupStepHeader";
            public const string Subtitle = "Subtitle";
            public const string TitleFixDevice = "TitleFixDevice";
        }
        #endregion
    }
}
