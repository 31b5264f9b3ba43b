namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    using System;
    using System.Globalization;
    
    
    /// <summary>
    ///   Resource object to display text in the user's language
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResetHarmonyLinkRequestView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public ResetHarmonyLinkRequestView() {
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
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.ResetHarmonyL" +
                                        "inkRequestView", typeof(ResetHarmonyLinkRequestView).Assembly);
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
        
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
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
        
        public static string CancelConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitleReturningUser {
            get {
                return ResourceManager.GetString("CancelConfirmationTitleReturningUser", _resourceCulture);
            }
        }
        
        public static string FirmwareUpdated {
            get {
                return ResourceManager.GetString("FirmwareUpdated", _resourceCulture);
            }
        }
        
        public static string FirmwareUpgradeUnsuccessful {
            get {
                return ResourceManager.GetString("FirmwareUpgradeUnsuccessful", _resourceCulture);
            }
        }
        
        public static string HelpDocumentId {
            get {
                return ResourceManager.GetString("HelpDocumentId", _resourceCulture);
            }
        }
        
        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }
        
        public static string Instructions {
            get {
                return ResourceManager.GetString("Instructions", _resourceCulture);
            }
        }
        
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        public static string WarningIconPath
        {
            get
            {
                return ResourceManager.GetString("WarningIconPath", _resourceCulture);
            }
        }

        /// <summary>
        /// Raise PropertyChanged event to trigger an update of all properties with the new values
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(
                    new string[] {
                            "CancelButton",
                            "CancelConfirmationDoNotCancelButton",
                            "CancelConfirmationProceedWithCancelButton",
                            "CancelConfirmationSubTitle1",
                            "CancelConfirmationSubTitle2",
                            "CancelConfirmationTitle",
                            "CancelConfirmationTitleReturningUser",
                            "FirmwareUpdated",
                            "FirmwareUpgradeUnsuccessful",
                            "HelpDocumentId",
                            "HelpLabel",
                            "Instructions",
                            "NextButton",
                            "Title",
                            "WarningIconPath"});
        }

        //Names of resources defined for the view
        public class ResourceNames {
            
            public const string CancelButton = "CancelButton";
            
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            
            public const string CancelConfirmationTitleReturningUser = "CancelConfirmationTitleReturningUser";
            
            public const string FirmwareUpdated = "FirmwareUpdated";
            
            public const string FirmwareUpgradeUnsuccessful = "FirmwareUpgradeUnsuccessful";
            
            public const string HelpDocumentId = "HelpDocumentId";
            
            public const string HelpLabel = "HelpLabel";
            
            public const string Instructions = "Instructions";
            
            public const string NextButton = "NextButton";
            
            public const string Title = "Title";
            
            public const string WarningIconPath = "WarningIconPath";
        }
    }
}
