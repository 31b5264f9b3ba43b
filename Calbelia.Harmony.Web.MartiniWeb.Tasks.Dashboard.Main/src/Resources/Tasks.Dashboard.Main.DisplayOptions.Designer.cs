namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    using System;
    using System.Globalization;
    
    
    /// <summary>
    ///   Resource object to display text in the user's language
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_DisplayOptions : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_DisplayOptions() {
        }
        
        /// <summary>
        ///   Internal synchronization object for multithreaded access.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    object newObject = new global::System.Object();
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, newObject, null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.M" +
                                        "ain.DisplayOptions", typeof(Tasks_Dashboard_Main_DisplayOptions).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Cached CultureInfo used by all resource lookups.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", _resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", _resourceCulture);
            }
        }
        
        public static string HelpDocId {
            get {
                return ResourceManager.GetString("HelpDocId", _resourceCulture);
            }
        }

        public static string InfoPanelTitle
        {
            get
            {
                return ResourceManager.GetString("InfoPanelTitle", _resourceCulture);
            }
        }
        
        public static string RemoteFirmwareUpdateText {
            get {
                return ResourceManager.GetString("RemoteFirmwareUpdateText", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationDoNotCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationProceedWithCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }
        
        public static string TouchScreenSoundText {
            get {
                return ResourceManager.GetString("TouchScreenSoundText", _resourceCulture);
            }
        }
        
        public static string RemoteAssistantText {
            get {
                return ResourceManager.GetString("RemoteAssistantText", _resourceCulture);
            }
        }
        
        public static string TimezoneText {
            get {
                return ResourceManager.GetString("TimezoneText", _resourceCulture);
            }
        }
        
        public static string BacklightBrightnessText {
            get {
                return ResourceManager.GetString("BacklightBrightnessText", _resourceCulture);
            }
        }
        
        public static string BacklightTimingText {
            get {
                return ResourceManager.GetString("BacklightTimingText", _resourceCulture);
            }
        }
        
        public static string OnText {
            get {
                return ResourceManager.GetString("OnText", _resourceCulture);
            }
        }
        
        public static string OffText {
            get {
                return ResourceManager.GetString("OffText", _resourceCulture);
            }
        }
        
        public static string SecondsTitle {
            get {
                return ResourceManager.GetString("SecondsTitle", _resourceCulture);
            }
        }
        
        public static string SaveButtonCaption {
            get {
                return ResourceManager.GetString("SaveButtonCaption", _resourceCulture);
            }
        }
        
        public static string CancelButtonCaption {
            get {
                return ResourceManager.GetString("CancelButtonCaption", _resourceCulture);
            }
        }
        
        public static string AutomaticText {
            get {
                return ResourceManager.GetString("AutomaticText", _resourceCulture);
            }
        }
        
        public static string ManualText {
            get {
                return ResourceManager.GetString("ManualText", _resourceCulture);
            }
        }
        
        public static string DisplayOptionTitle {
            get {
                return ResourceManager.GetString("DisplayOptionTitle", _resourceCulture);
            }
        }
        
        public static string DisplayOptionsLinkDesc {
            get {
                return ResourceManager.GetString("DisplayOptionsLinkDesc", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Raise PropertyChanged event to trigger an update of all properties with the new values
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(
                    new string[] {
                            "DisplayOptionTitle",
                            "LearnMore",
                            "SecondsTitle",
                            "CancelConfirmationTitle",
                            "CancelConfirmationSubTitle1",
                            "CancelConfirmationDoNotCancelButton",
                            "CancelConfirmationProceedWithCancelButton",
                            "ManualText",
                            "AutomaticText",
                            "RemoteFirmwareUpdateText",
                            "TouchScreenSoundText",
                            "RemoteAssistantText",
                            "TimezoneText",
                            "BacklightBrightnessText",
                            "BacklightTimingText",
                            "OnText",
                            "OffText",
                            "DisplayOptionsLinkDesc",
                            "Help",
                            "HelpDocId",
                            "InfoPanelTitle",
                            "LearnMore"});
        }

        //Names of resources defined for the view
        public class ResourceNames {
            
            public const string LearnMore = "LearnMore";
            
            public const string SecondsTitle = "SecondsTitle";
            
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            
            public const string DisplayOptionsLinkDesc = "DisplayOptionsLinkDesc";
            
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            
            public const string Help = "Help";
            
            public const string SaveButtonCaption = "SaveButtonCaption";
            
            public const string CancelButtonCaption = "CancelButtonCaption";
            
            public const string HelpDocId = "HelpDocId";

            public const string InfoPanelTitle = "InfoPanelTitle";

            public const string AutomaticText = "AutomaticText";
            
            public const string ManualText = "ManualText";
            
            public const string RemoteFirmwareUpdateText = "RemoteFirmwareUpdateText";
            
            public const string TouchScreenSoundText = "TouchScreenSoundText";
            
            public const string RemoteAssistantText = "RemoteAssistantText";
            
            public const string TimezoneText = "TimezoneText";
            
            public const string BacklightBrightnessText = "BacklightBrightnessText";
            
            public const string BacklightTimingText = "BacklightTimingText";
            
            public const string OnText = "OnText";
            
            public const string OffText = "OffText";
            
            public const string DisplayOptionTitle = "DisplayOptionTitle";
        }
    }
}
