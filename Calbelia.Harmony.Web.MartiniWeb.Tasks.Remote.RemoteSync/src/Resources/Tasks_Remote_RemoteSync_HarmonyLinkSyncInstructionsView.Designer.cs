namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Resources;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_HarmonyLinkSyncInstructionsView : ResourceObject
    {

        #region Class Members

        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        #endregion

        #region Ctor(s) and Finalizer(s)

        /// <summary>
        ///   Initializes a new instance of the <see cref="Tasks_Remote_RemoteSync_HarmonyLinkSyncInstructionsView" /> class.
        /// </summary>
        public Tasks_Remote_RemoteSync_HarmonyLinkSyncInstructionsView() { }

        #endregion

        public static object InternalSyncObject {
            get {
                if (_internalSyncObject == null) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }        
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.HarmonyLinkSyncInstructionsView", typeof(Tasks_Remote_RemoteSync_HarmonyLinkSyncInstructionsView).Assembly));
                        }
                    } finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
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

        public static string FollowInstructions {
            get {
                return ResourceManager.GetString("FollowInstructions", _resourceCulture);
            }
        }

        public static string HarmonyLinkRemoteImagePath {
            get {
                return ResourceManager.GetString("HarmonyLinkRemoteImagePath", _resourceCulture);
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

        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", _resourceCulture);
            }
        }

        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }

        public static string PreviousButton {
            get {
                return ResourceManager.GetString("PreviousButton", _resourceCulture);
            }
        }

        public static string Step1Text {
            get {
                return ResourceManager.GetString("Step1Text", _resourceCulture);
            }
        }

        public static string Step2Text {
            get {
                return ResourceManager.GetString("Step2Text", _resourceCulture);
            }
        }

        public static string Step3Text {
            get {
                return ResourceManager.GetString("Step3Text", _resourceCulture);
            }
        }

        public static string Step4Text {
            get {
                return ResourceManager.GetString("Step4Text", _resourceCulture);
            }
        }

        public static string TitleInstruction {
            get {
                return ResourceManager.GetString("TitleInstruction", _resourceCulture);
            }
        }

        public static string TitleText {
            get {
                return ResourceManager.GetString("TitleText", _resourceCulture);
            }
        }

        #region ResourceObject Methods

        public override void ResourceUpdated() {
            RaisePropertyChanged(new string[]{"CancelButton", 
                    "CancelConfirmationDoNotCancelButton", 
                    "CancelConfirmationProceedWithCancelButton", 
                    "CancelConfirmationSubTitle1", 
                    "CancelConfirmationSubTitle2", 
                    "CancelConfirmationTitle", 
                    "FollowInstructions", 
                    "HarmonyLinkRemoteImagePath", 
                    "HeaderText", 
                    "HelpDocument", 
                    "HelpLabel", 
                    "LearnMore", 
                    "NextButton", 
                    "PreviousButton", 
                    "Step1Text", 
                    "Step2Text", 
                    "Step3Text", 
                    "Step4Text", 
                    "TitleInstruction", 
                    "TitleText"});
        }

        #endregion

        #region Localized Parameterized String Methods

        public static string HarmonyLinkRemoteImagePathFormat(
            object arg0) {
            return string.Format(_resourceCulture, HarmonyLinkRemoteImagePath, arg0);
        }
        #endregion


        #region Resource Key Names

        /// <summary>
        ///   Container class which holds the names of all resources contained in this class.
        /// </summary>
        public class ResourceNames
        {

            #region Class Members

            public const string CancelButton = "CancelButton";

            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";

            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";

            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";

            public const string CancelConfirmationTitle = "CancelConfirmationTitle";

            public const string FollowInstructions = "FollowInstructions";

            public const string HarmonyLinkRemoteImagePath = "HarmonyLinkRemoteImagePath";

            public const string HeaderText = "HeaderText";

            public const string HelpDocument = "HelpDocument";

            public const string HelpLabel = "HelpLabel";

            public const string LearnMore = "LearnMore";

            public const string NextButton = "NextButton";

            public const string PreviousButton = "PreviousButton";

            public const string Step1Text = "Step1Text";

            public const string Step2Text = "Step2Text";

            public const string Step3Text = "Step3Text";

            public const string Step4Text = "Step4Text";

            public const string TitleInstruction = "TitleInstruction";

            public const string TitleText = "TitleText";

            #endregion

            #region Ctor(s) and Finalizer(s)

            /// <summary>
            ///   Initializes a new instance of the <see cref="ResourceNames"/> class.
            /// </summary>
            public ResourceNames() { }
            #endregion
        }
        #endregion
    }
}
