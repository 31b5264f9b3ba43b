namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_ChangeActivityNameView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {

        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_ChangeActivityNameView() {
        }

        /// <summary>
        ///   This is an internal object.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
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
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject) {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.ChangeActivityNameView", typeof(Tasks_Activity_Setup_ChangeActivityNameView).Assembly));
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ActivityIcon.
        /// </summary>
        public static string ActivityIcon {
            get {
                return ResourceManager.GetString("ActivityIcon", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The activity name already exists.
        /// </summary>
        public static string ActivityNameAlreadyExistErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameAlreadyExistErrorMess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity name should not be the same as a smart TV name.
        /// </summary>
        public static string ActivityNameShouldNotSameAsDeviceNameErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameShouldNotSameAsDeviceNameErrorMess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity name should not start with zero.
        /// </summary>
        public static string ActivityNameShouldNotStartWithZeroErrorMess {
            get {
                return ResourceManager.GetString("ActivityNameShouldNotStartWithZeroErrorMess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created Activities.
        /// </summary>
        public static string AddedActivitiesText {
            get {
                return ResourceManager.GetString("AddedActivitiesText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use your Harmony Station popup to change the activity name.
        /// </summary>
        public static string ChangeActivityNameInstructionText {
            get {
                return ResourceManager.GetString("ChangeActivityNameInstructionText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use your Harmony Station popup to change the activity name and icon.
        /// </summary>
        public static string ChangeActivityNameInstructionTextForActivityIconSupported {
            get {
                return ResourceManager.GetString("ChangeActivityNameInstructionTextForActivityIconSupported", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter an activity name.
        /// </summary>
        public static string EmptyActivityNameErrorMess {
            get {
                return ResourceManager.GetString("EmptyActivityNameErrorMess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change activity icon.
        /// </summary>
        public static string ChangeActivityIconDesc {
            get {
                return ResourceManager.GetString("ChangeActivityIconDesc", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your Activity Icon.
        /// </summary>
        public static string ChangeActivityIconTitle {
            get {
                return ResourceManager.GetString("ChangeActivityIconTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change your activity name.
        /// </summary>
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change your activity name and icon.
        /// </summary>
        public static string HeaderTextForInteractionState {
            get {
                return ResourceManager.GetString("HeaderTextForInteractionState", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse.
        /// </summary>
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HelpDocument.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Supported Image File  (.jpg,.jpeg,.png).
        /// </summary>
        public static string ImageFiles {
            get {
                return ResourceManager.GetString("ImageFiles", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum upload size is {0} KB.
        /// </summary>
        public static string ImageMaxSizeError {
            get {
                return ResourceManager.GetString("ImageMaxSizeError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name your custom activity for your family, room, or task.
        /// </summary>
        public static string InstructionText {
            get {
                return ResourceManager.GetString("InstructionText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Image.
        /// </summary>
        public static string InvalidImage {
            get {
                return ResourceManager.GetString("InvalidImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Not Supported.
        /// </summary>
        public static string InvalidImageTitle {
            get {
                return ResourceManager.GetString("InvalidImageTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure.
        /// </summary>
        public static string NextButtonStateText {
            get {
                return ResourceManager.GetString("NextButtonStateText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OKButton {
            get {
                return ResourceManager.GetString("OKButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Previous.
        /// </summary>
        public static string PreviousButton {
            get {
                return ResourceManager.GetString("PreviousButton", _resourceCulture);
            }
        }

        /// <summary>
        /// Cancel confirmation button text for "Do not cancel"
        /// </summary>
        public static string CancelConfirmationDoNotCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        /// Cancel confirmation button text for "Proceed with cancel"
        /// </summary>
        public static string CancelConfirmationProceedWithCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        /// Confirmation panel body
        /// </summary>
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

        /// <summary>
        /// Confirmation panel title
        /// </summary>
        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }

        /// <summary>
        /// A common title of the popup panels
        /// </summary>
        public static string PopupTitle {
            get {
                return ResourceManager.GetString("PopupTitle", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new string[] {
                        "ActivityIcon",
                        "ActivityNameAlreadyExistErrorMess",
                        "ActivityNameShouldNotSameAsDeviceNameErrorMess",
                        "ActivityNameShouldNotStartWithZeroErrorMess",
                        "AddedActivitiesText",
                        "Browse",
                        "CancelButton",
                        "CancelConfirmationDoNotCancelButton",
                        "CancelConfirmationProceedWithCancelButton",
                        "CancelConfirmationSubTitle1",
                        "CancelConfirmationSubTitle2",
                        "CancelConfirmationTitle",
                        "PopupTitle",
                        "ChangeActivityNameInstructionText",
                        "ChangeActivityNameInstructionTextForActivityIconSupported",
                        "EmptyActivityNameErrorMess",
                        "ChangeActivityIconTitle",
                        "ChangeActivityIconDesc",
                        "HeaderText",
                        "HeaderTextForInteractionState",
                        "HelpDocument",
                        "HelpLabel",
                        "ImageFiles",
                        "ImageMaxSizeError",
                        "InstructionText",
                        "InvalidImage",
                        "InvalidImageTitle",
                        "NextButton",
                        "NextButtonStateText",
                        "OKButton",
                        "PreviousButton"});
        }
        
        public class ResourceNames {
            
            public const string ActivityIcon = "ActivityIcon";
            
            public const string ActivityNameAlreadyExistErrorMess = "ActivityNameAlreadyExistErrorMess";
            
            public const string ActivityNameShouldNotSameAsDeviceNameErrorMess = "ActivityNameShouldNotSameAsDeviceNameErrorMess";
            
            public const string ActivityNameShouldNotStartWithZeroErrorMess = "ActivityNameShouldNotStartWithZeroErrorMess";
            
            public const string AddedActivitiesText = "AddedActivitiesText";
            
            public const string Browse = "Browse";
            
            public const string CancelButton = "CancelButton";
            
            public const string PopupTitle = "PopupTitle";
            
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            
            public const string ChangeActivityNameInstructionText = "ChangeActivityNameInstructionText";
            
            public const string ChangeActivityNameInstructionTextForActivityIconSupported = "ChangeActivityNameInstructionTextForActivityIconSupported";
            
            public const string EmptyActivityNameErrorMess = "EmptyActivityNameErrorMess";
            
            public const string ChangeActivityIconDesc = "ChangeActivityIconDesc";
            
            public const string ChangeActivityIconTitle = "ChangeActivityIconTitle";
            
            public const string HeaderText = "HeaderText";
            
            public const string HeaderTextForInteractionState = "HeaderTextForInteractionState";
            
            public const string HelpDocument = "HelpDocument";
            
            public const string HelpLabel = "HelpLabel";
            
            public const string ImageFiles = "ImageFiles";
            
            public const string ImageMaxSizeError = "ImageMaxSizeError";
            
            public const string InstructionText = "InstructionText";
            
            public const string InvalidImage = "InvalidImage";
            
            public const string InvalidImageTitle = "InvalidImageTitle";
            
            public const string NextButton = "NextButton";
            
            public const string NextButtonStateText = "NextButtonStateText";
            
            public const string OKButton = "OKButton";
            
            public const string PreviousButton = "PreviousButton";
        }
    }
}
