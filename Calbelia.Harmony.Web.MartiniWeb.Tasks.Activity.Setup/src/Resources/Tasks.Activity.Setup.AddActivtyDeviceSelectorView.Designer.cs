namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Activity_Setup_AddActivtyDeviceSelectorView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_AddActivtyDeviceSelectorView() {
        }
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.AddActiv" +
                                            "tyDeviceSelectorView", typeof(Tasks_Activity_Setup_AddActivtyDeviceSelectorView).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string @CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }
        
        public static string @CancelConfirmationDoNotCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }
        
        public static string @CancelConfirmationProceedWithCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }
        
        public static string @CancelConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string @CancelConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        public static string @CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }
        
        public static string @PopupTitle {
            get {
                return ResourceManager.GetString("PopupTitle", _resourceCulture);
            }
        }
        
        public static string @HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        public static string @HeaderTextChangeActivity {
            get {
                return ResourceManager.GetString("HeaderTextChangeActivity", _resourceCulture);
            }
        }
        
        public static string @HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }
        
        public static string @HelpDocumentForTempleton {
            get {
                return ResourceManager.GetString("HelpDocumentForTempleton", _resourceCulture);
            }
        }
        
        public static string @HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }
        
        public static string @NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        public static string @PreviousButton {
            get {
                return ResourceManager.GetString("PreviousButton", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new System.String[] {"CancelButton", "HelpDocumentForTempleton", "CancelConfirmationDoNotCancelButton", "CancelConfirmationProceedWithCancelButton", "CancelConfirmationSubTitle1", "CancelConfirmationSubTitle2", "CancelConfirmationTitle", "PopupTitle", "HeaderText", "HeaderTextChangeActivity", "HelpDocument", "HelpLabel", "NextButton", "PreviousButton"});
        }

        public class ResourceNames {
            
            public const string CancelButton = "CancelButton";

            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";

            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";

            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";

            public const string CancelConfirmationTitle = "CancelConfirmationTitle";

            public const string HeaderText = "HeaderText";

            public const string PopupTitle = "PopupTitle";

            public const string HeaderTextChangeActivity = "HeaderTextChangeActivity";

            public const string HelpDocument = "HelpDocument";

            public const string HelpDocumentForTempleton = "HelpDocumentForTempleton";

            public const string HelpLabel = "HelpLabel";

            public const string NextButton = "NextButton";

            public const string PreviousButton = "PreviousButton";
        }
    }
}
