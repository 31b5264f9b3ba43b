namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.7.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_RemoteReadyToSyncView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static object resourceSync = null;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Tasks_Remote_RemoteSync_RemoteReadyToSyncView() {
        }

        public static object InternalSyncObject {
            get {
                if ((resourceSync == null))
                {
                    System.Threading.Interlocked.CompareExchange(ref resourceSync, new object(), null);
                }
                return resourceSync;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    lock (InternalSyncObject)
                    {
                        if (object.ReferenceEquals(resourceMan, null))
                        {
                            global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.RemoteReadyToSyncView", typeof(Tasks_Remote_RemoteSync_RemoteReadyToSyncView).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref resourceMan, manager);
                        }
                    }
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BackButton {
            get {
                return ResourceManager.GetString("BackButton", resourceCulture);
            }
        }
        
        public static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        public static string CancelConfirmationDoNotCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", resourceCulture);
            }
        }
        
        public static string CancelConfirmationProceedWithCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", resourceCulture);
            }
        }

        public static string CancelConfirmationSubTitle1ForHub {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1ForHub", resourceCulture);
            }
        }
        
        public static string CancelConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", resourceCulture);
            }
        }

        public static string CancelConfirmationSubTitle2ForHub {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2ForHub", resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", resourceCulture);
            }
        }

        public static string ConnectHub {
            get {
                return ResourceManager.GetString("ConnectHub", resourceCulture);
            }
        }
        
        public static string ConnectRemote {
            get {
                return ResourceManager.GetString("ConnectRemote", resourceCulture);
            }
        }
        
        public static string ContinueButtonText {
            get {
                return ResourceManager.GetString("ContinueButtonText", resourceCulture);
            }
        }

        public static string HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", resourceCulture);
            }
        }

        public static string HelpDocumentForPimento {
            get {
                return ResourceManager.GetString("HelpDocumentForPimento", resourceCulture);
            }
        }
        
        public static string HelpDocumentForTempleton {
            get {
                return ResourceManager.GetString("HelpDocumentForTempleton", resourceCulture);
            }
        }
        
        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", resourceCulture);
            }
        }
        
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", resourceCulture);
            }
        }
        
        public static string SignOutButton {
            get {
                return ResourceManager.GetString("SignOutButton", resourceCulture);
            }
        }

        public static string SyncHub {
            get {
                return ResourceManager.GetString("SyncHub", resourceCulture);
            }
        }

        public static string SyncRemote {
            get {
                return ResourceManager.GetString("SyncRemote", resourceCulture);
            }
        }
        
        public static string SyncStart {
            get {
                return ResourceManager.GetString("SyncStart", resourceCulture);
            }
        }

        public static string SyncStartForHub {
            get {
                return ResourceManager.GetString("SyncStartForHub", resourceCulture);
            }
        }

        public static string UnsupportedPairingInJRFHubAlertPopupHeader {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupHeader", resourceCulture);
            }
        }
        
        public static string UnsupportedPairingInJRFHubAlertPopupText1 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText1", resourceCulture);
            }
        }

        public static string UnsupportedPairingInJRFHubAlertPopupText2 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText2", resourceCulture);
            }
        }

        public static string UnsupportedPairingInJRFHubAlertPopupText3 {
            get {
                return ResourceManager.GetString("UnsupportedPairingInJRFHubAlertPopupText3", resourceCulture);
            }
        }

        public class ResourceNames {
            
            public const string BackButton = "BackButton";
            
            public const string CancelButtonText = "CancelButtonText";
            
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            
            public const string CancelConfirmationSubTitle1ForHub = "CancelConfirmationSubTitle1ForHub";
            
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            
            public const string CancelConfirmationSubTitle2ForHub = "CancelConfirmationSubTitle2ForHub";
            
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            
            public const string ConnectHub = "ConnectHub";
            
            public const string ConnectRemote = "ConnectRemote";
            
            public const string ContinueButtonText = "ContinueButtonText";
            
            public const string HelpDocument = "HelpDocument";
            
            public const string HelpDocumentForPimento = "HelpDocumentForPimento";
            
            public const string HelpDocumentForTempleton = "HelpDocumentForTempleton";
            
            public const string HelpLabel = "HelpLabel";
            
            public const string NextButton = "NextButton";
            
            public const string SignOutButton = "SignOutButton";
            
            public const string SyncHub = "SyncHub";
            
            public const string SyncRemote = "SyncRemote";
            
            public const string SyncStart = "SyncStart";
            
            public const string SyncStartForHub = "SyncStartForHub";
            
            public const string UnsupportedPairingInJRFHubAlertPopupHeader = "UnsupportedPairingInJRFHubAlertPopupHeader";
            
            public const string UnsupportedPairingInJRFHubAlertPopupText1 = "UnsupportedPairingInJRFHubAlertPopupText1";
            
            public const string UnsupportedPairingInJRFHubAlertPopupText2 = "UnsupportedPairingInJRFHubAlertPopupText2";
            
            public const string UnsupportedPairingInJRFHubAlertPopupText3 = "UnsupportedPairingInJRFHubAlertPopupText3";
        }
    }
}
