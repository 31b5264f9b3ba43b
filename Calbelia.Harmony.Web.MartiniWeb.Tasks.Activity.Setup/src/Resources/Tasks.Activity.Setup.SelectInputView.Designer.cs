namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Activity_Setup_SelectInputView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_SelectInputView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.SelectInputView", typeof(Tasks_Activity_Setup_SelectInputView).Assembly));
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
        
        public static string Bullet1 {
            get {
                return ResourceManager.GetString("Bullet1", _resourceCulture);
            }
        }

        public static string Bullet2 {
            get {
                return ResourceManager.GetString("Bullet2", _resourceCulture);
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

        public static string PopupTitle {
            get {
                return ResourceManager.GetString("PopupTitle", _resourceCulture);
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

        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }

        public static string HeaderTextChangeActivity {
            get {
                return ResourceManager.GetString("HeaderTextChangeActivity", _resourceCulture);
            }
        }

        public static string HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        public static string ImagePath {
            get {
                return ResourceManager.GetString("ImagePath", _resourceCulture);
            }
        }

        public static string InputMissingPopupTitle {
            get {
                return ResourceManager.GetString("InputMissingPopupTitle", _resourceCulture);
            }
        }

        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }

        public static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", _resourceCulture);
            }
        }

        public static string PopupParagraph01Text {
            get {
                return ResourceManager.GetString("PopupParagraph01Text", _resourceCulture);
            }
        }

        public static string PopupParagraph02Text {
            get {
                return ResourceManager.GetString("PopupParagraph02Text", _resourceCulture);
            }
        }

        public static string PopupParagraph03Text {
            get {
                return ResourceManager.GetString("PopupParagraph03Text", _resourceCulture);
            }
        }

        public static string PopupParagraph04Text {
            get {
                return ResourceManager.GetString("PopupParagraph04Text", _resourceCulture);
            }
        }

        public static string PopupParagraph05Text {
            get {
                return ResourceManager.GetString("PopupParagraph05Text", _resourceCulture);
            }
        }

        public static string PopupParagraph06Text {
            get {
                return ResourceManager.GetString("PopupParagraph06Text", _resourceCulture);
            }
        }

        public static string PopupParagraph07Text {
            get {
                return ResourceManager.GetString("PopupParagraph07Text", _resourceCulture);
            }
        }

        public static string PopupParagraph08Text {
            get {
                return ResourceManager.GetString("PopupParagraph08Text", _resourceCulture);
            }
        }

        public static string PopupParagraph09Text {
            get {
                return ResourceManager.GetString("PopupParagraph09Text", _resourceCulture);
            }
        }

        public static string PopupParagraph10Text {
            get {
                return ResourceManager.GetString("PopupParagraph10Text", _resourceCulture);
            }
        }

        public static string PopupParagraph11Text {
            get {
                return ResourceManager.GetString("PopupParagraph11Text", _resourceCulture);
            }
        }

        public static string PopupParagraph12Text {
            get {
                return ResourceManager.GetString("PopupParagraph12Text", _resourceCulture);
            }
        }

        public static string PreviousButton {
            get {
                return ResourceManager.GetString("PreviousButton", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new System.String[] {"Bullet1", "Bullet2", "CancelButton", "CancelConfirmationDoNotCancelButton", "CancelConfirmationProceedWithCancelButton", "CancelConfirmationSubTitle1", "CancelConfirmationSubTitle2", "CancelConfirmationTitle", "PopupTitle", "HeaderText", "HeaderTextChangeActivity", "HelpDocument", "HelpLabel", "ImagePath", "InputMissingPopupTitle", "NextButton", "OkButtonText", "PopupParagraph01Text", "PopupParagraph02Text", "PopupParagraph03Text", "PopupParagraph04Text", "PopupParagraph05Text", "PopupParagraph06Text", "PopupParagraph07Text", "PopupParagraph08Text", "PopupParagraph09Text", "PopupParagraph10Text", "PopupParagraph11Text", "PopupParagraph12Text", "PreviousButton"});
        }

        public class ResourceNames {
            
            public const string Bullet1 = "Bullet1";

            public const string Bullet2 = "Bullet2";

            public const string CancelButton = "CancelButton";

            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";

            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";

            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";

            public const string CancelConfirmationTitle = "CancelConfirmationTitle";

            public const string HeaderText = "HeaderText";

            public const string HeaderTextChangeActivity = "HeaderTextChangeActivity";

            public const string HelpDocument = "HelpDocument";

            public const string HelpLabel = "HelpLabel";

            public const string ImagePath = "ImagePath";

            public const string PopupTitle = "PopupTitle";

            public const string InputMissingPopupTitle = "InputMissingPopupTitle";

            public const string NextButton = "NextButton";

            public const string OkButtonText = "OkButtonText";

            public const string PopupParagraph01Text = "PopupParagraph01Text";

            public const string PopupParagraph02Text = "PopupParagraph02Text";

            public const string PopupParagraph03Text = "PopupParagraph03Text";

            public const string PopupParagraph04Text = "PopupParagraph04Text";

            public const string PopupParagraph05Text = "PopupParagraph05Text";

            public const string PopupParagraph06Text = "PopupParagraph06Text";

            public const string PopupParagraph07Text = "PopupParagraph07Text";

            public const string PopupParagraph08Text = "PopupParagraph08Text";

            public const string PopupParagraph09Text = "PopupParagraph09Text";

            public const string PopupParagraph10Text = "PopupParagraph10Text";

            public const string PopupParagraph11Text = "PopupParagraph11Text";

            public const string PopupParagraph12Text = "PopupParagraph12Text";

            public const string PreviousButton = "PreviousButton";
        }
    }
}
