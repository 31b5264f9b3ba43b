namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources {
    using System.Globalization;
    using System.Resources;
    using System.Threading;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_RemoteReadyToSyncHarmonyLinkView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static object resourceSync = null;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Tasks_Remote_RemoteSync_RemoteReadyToSyncHarmonyLinkView() {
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
                            global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote." +
                                    "RemoteSync.RemoteReadyToSyncHarmonyLinkView", typeof(Tasks_Remote_RemoteSync_RemoteReadyToSyncHarmonyLinkView).Assembly);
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
        
        public static string CancelConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", resourceCulture);
            }
        }
        
        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", resourceCulture);
            }
        }
        
        public static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }
        
        public static string HelpId {
            get {
                return ResourceManager.GetString("HelpId", resourceCulture);
            }
        }
        
        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", resourceCulture);
            }
        }
        
        public static string Item1 {
            get {
                return ResourceManager.GetString("Item1", resourceCulture);
            }
        }
        
        public static string Item2 {
            get {
                return ResourceManager.GetString("Item2", resourceCulture);
            }
        }
        
        public static string Item3 {
            get {
                return ResourceManager.GetString("Item3", resourceCulture);
            }
        }
        
        public static string Item4 {
            get {
                return ResourceManager.GetString("Item4", resourceCulture);
            }
        }
        
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", resourceCulture);
            }
        }

        public static string QuickTipsHelpDocument1 {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument1", resourceCulture);
            }
        }

        public static string QuickTipsHelpDocument2 {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument2", resourceCulture);
            }
        }
        
        public static string QuickTipsText1 {
            get {
                return ResourceManager.GetString("QuickTipsText1", resourceCulture);
            }
        }
        
        public static string QuickTipsText2 {
            get {
                return ResourceManager.GetString("QuickTipsText2", resourceCulture);
            }
        }
        
        public static string SignOutButton {
            get {
                return ResourceManager.GetString("SignOutButton", resourceCulture);
            }
        }

        public override void ResourceUpdated()
        {
            // Raise PropertyChanged for every property available in one call
            this.RaisePropertyChanged(new string[] {
                "BackButton",
                "CancelConfirmationDoNotCancelButton",
                "CancelConfirmationProceedWithCancelButton",
                "CancelConfirmationSubTitle1",
                "CancelConfirmationSubTitle2",
                "CancelConfirmationTitle",
                "Header",
                "HelpId",
                "HelpLabel",
                "Item1",
                "Item2",
                "Item3",
                "Item4",
                "NextButton",
                "QuickTipsHelpDocument1",
                "QuickTipsHelpDocument2",
                "QuickTipsText1",
                "QuickTipsText2",
                "SignOutButton" });
        }
        
        public class ResourceNames {
            
            public const string BackButton = "BackButton";
            
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            
            public const string Header = "Header";
            
            public const string HelpId = "HelpId";
            
            public const string HelpLabel = "HelpLabel";
            
            public const string Item1 = "Item1";
            
            public const string Item2 = "Item2";
            
            public const string Item3 = "Item3";
            
            public const string Item4 = "Item4";
            
            public const string NextButton = "NextButton";
            
            public const string QuickTipsHelpDocument1 = "QuickTipsHelpDocument1";
            
            public const string QuickTipsHelpDocument2 = "QuickTipsHelpDocument2";

            public const string QuickTipsText1 = "QuickTipsText1";
            
            public const string QuickTipsText2 = "QuickTipsText2";
            
            public const string SignOutButton = "SignOutButton";
        }
    }
}
