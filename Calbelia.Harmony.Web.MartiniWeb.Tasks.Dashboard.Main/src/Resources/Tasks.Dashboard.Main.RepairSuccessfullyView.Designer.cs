namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    using System;
    using System.Globalization;
    
    
    /// <summary>
    ///   Resource object to display text in the user's language
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class RepairSuccessfullyView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public RepairSuccessfullyView() {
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
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.RepairSucces" +
                                        "sfullyView", typeof(RepairSuccessfullyView).Assembly);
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
        
        public static string AutoSyncInfo {
            get {
                return ResourceManager.GetString("AutoSyncInfo", _resourceCulture);
            }
        }
        public static string CheckmarkImagePath
        {
            get
            {
                return ResourceManager.GetString("CheckmarkImagePath", _resourceCulture);
            }
        }
        
        public static string CompletionMessageSingular {
            get {
                return ResourceManager.GetString("CompletionMessageSingular", _resourceCulture);
            }
        }
        
        public static string ComplitionMessage {
            get {
                return ResourceManager.GetString("ComplitionMessage", _resourceCulture);
            }
        }
        
        public static string FinishButton {
            get {
                return ResourceManager.GetString("FinishButton", _resourceCulture);
            }
        }
        
        public static string FirmwareUpdated {
            get {
                return ResourceManager.GetString("FirmwareUpdated", _resourceCulture);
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
        
        public static string LearnMoreDocument {
            get {
                return ResourceManager.GetString("LearnMoreDocument", _resourceCulture);
            }
        }
        
        public static string LearnMoreLabel {
            get {
                return ResourceManager.GetString("LearnMoreLabel", _resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }
        
        public static string WifiReset {
            get {
                return ResourceManager.GetString("WifiReset", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Raise PropertyChanged event to trigger an update of all properties with the new values
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(
                    new string[] {
                            "AutoSyncInfo",
                            "CheckmarkImagePath",
                            "CompletionMessageSingular",
                            "ComplitionMessage",
                            "FinishButton",
                            "FirmwareUpdated",
                            "HelpDocumentId",
                            "HelpLabel",
                            "Instructions",
                            "LearnMoreDocument",
                            "LearnMoreLabel",
                            "Title",
                            "WifiReset"});
        }

        //Names of resources defined for the view
        public class ResourceNames {
            
            public const string AutoSyncInfo = "AutoSyncInfo";

            public const string CheckmarkImagePath = "CheckmarkImagePath";
            
            public const string CompletionMessageSingular = "CompletionMessageSingular";
            
            public const string ComplitionMessage = "ComplitionMessage";
            
            public const string FinishButton = "FinishButton";
            
            public const string FirmwareUpdated = "FirmwareUpdated";
            
            public const string HelpDocumentId = "HelpDocumentId";
            
            public const string HelpLabel = "HelpLabel";
            
            public const string Instructions = "Instructions";
            
            public const string LearnMoreDocument = "LearnMoreDocument";
            
            public const string LearnMoreLabel = "LearnMoreLabel";
            
            public const string Title = "Title";
            
            public const string WifiReset = "WifiReset";
        }
    }
}
