using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_ActivityTypeSelectorView: ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Activity_Setup_ActivityTypeSelectorView() {}

        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((object.ReferenceEquals(_resourceManager, null))) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.Act" +
                                            "ivityTypeSelectorView", typeof(Tasks_Activity_Setup_ActivityTypeSelectorView).Assembly));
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
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string AddedActivitiesText {
            get {
                return ResourceManager.GetString("AddedActivitiesText", _resourceCulture);
            }
        }
        
        public static string AdditionalText {
            get {
                return ResourceManager.GetString("AdditionalText", _resourceCulture);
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

        public static string PopupTitle
        {
            get
            {
                return ResourceManager.GetString("PopupTitle", _resourceCulture);
            }
        }
        
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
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
        
        public static string InstructionText {
            get {
                return ResourceManager.GetString("InstructionText", _resourceCulture);
            }
        }
        
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        public static string NextButtonStateText {
            get {
                return ResourceManager.GetString("NextButtonStateText", _resourceCulture);
            }
        }
        
        public static string PreviousButton {
            get {
                return ResourceManager.GetString("PreviousButton", _resourceCulture);
            }
        }
        
        public static string QuickTipsHelpDocument {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string QuickTipsText {
            get {
                return ResourceManager.GetString("QuickTipsText", _resourceCulture);
            }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[] { ResourceNames.AddedActivitiesText, ResourceNames.AdditionalText, ResourceNames.CancelButton, ResourceNames.CancelConfirmationDoNotCancelButton, ResourceNames.CancelConfirmationProceedWithCancelButton, ResourceNames.CancelConfirmationSubTitle1, ResourceNames.CancelConfirmationSubTitle2, ResourceNames.CancelConfirmationTitle, ResourceNames.PopupTitle, ResourceNames.HeaderText, ResourceNames.HelpDocument, ResourceNames.HelpLabel, ResourceNames.InstructionText, ResourceNames.NextButton, ResourceNames.NextButtonStateText, ResourceNames.PreviousButton, ResourceNames.QuickTipsHelpDocument, ResourceNames.QuickTipsText });
        }

        public class ResourceNames
        {
            public const string AddedActivitiesText = "AddedActivitiesText";
            public const string AdditionalText = "AdditionalText";
            public const string CancelButton = "CancelButton";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string PopupTitle = "PopupTitle";
            public const string HeaderText = "HeaderText";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";
            public const string InstructionText = "InstructionText";
            public const string NextButton = "NextButton";
            public const string NextButtonStateText = "NextButtonStateText";
            public const string PreviousButton = "PreviousButton";
            public const string QuickTipsHelpDocument = "QuickTipsHelpDocument";
            public const string QuickTipsText = "QuickTipsText";
        }        
    }
}
