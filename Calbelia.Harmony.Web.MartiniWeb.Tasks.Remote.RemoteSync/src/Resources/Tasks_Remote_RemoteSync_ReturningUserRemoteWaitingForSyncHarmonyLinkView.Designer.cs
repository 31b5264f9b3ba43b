namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources {
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Remote_RemoteSync_ReturningUserRemoteWaitingForSyncHarmonyLinkView : ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Tasks_Remote_RemoteSync_ReturningUserRemoteWaitingForSyncHarmonyLinkView() {
        }
        
        /// <summary>
        ///   Gets the synchronization object. 
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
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
                    System.Threading.Monitor.Enter(Tasks_Remote_RemoteSync_ReturningUserRemoteWaitingForSyncHarmonyLinkView.InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.ReturningUserRemoteWaitingForSyncHarmonyLinkView", typeof(Tasks_Remote_RemoteSync_ReturningUserRemoteWaitingForSyncHarmonyLinkView).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Tasks_Remote_RemoteSync_ReturningUserRemoteWaitingForSyncHarmonyLinkView.InternalSyncObject);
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

        public static string Header {
            get {
                return ResourceManager.GetString("Header", _resourceCulture);
            }
        }

        public static string HelpId {
            get {
                return ResourceManager.GetString("HelpId", _resourceCulture);
            }
        }

        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        public static string HyperLink {
            get {
                return ResourceManager.GetString("HyperLink", _resourceCulture);
            }
        }

        public static string InstructionListSubHeading {
            get {
                return ResourceManager.GetString("InstructionListSubHeading", _resourceCulture);
            }
        }

        public static string Item1 {
            get {
                return ResourceManager.GetString("Item1", _resourceCulture);
            }
        }

        public static string Item2 {
            get {
                return ResourceManager.GetString("Item2", _resourceCulture);
            }
        }

        public static string Item3 {
            get {
                return ResourceManager.GetString("Item3", _resourceCulture);
            }
        }

        public static string Item4 {
            get {
                return ResourceManager.GetString("Item4", _resourceCulture);
            }
        }

        public static string OkButton {
            get {
                return ResourceManager.GetString("OkButton", _resourceCulture);
            }
        }

        public static string QuickTipsHelpDocument1 {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument1", _resourceCulture);
            }
        }

        public static string QuickTipsText1 {
            get {
                return ResourceManager.GetString("QuickTipsText1", _resourceCulture);
            }
        }

        public static string StatusTipForLunchHarmonApp {
            get {
                return ResourceManager.GetString("StatusTipForLunchHarmonApp", _resourceCulture);
            }
        }

        public static string StepNumber {
            get {
                return ResourceManager.GetString("StepNumber", _resourceCulture);
            }
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new[] {
                    ResourceNames.Header,
                    ResourceNames.HelpId,
                    ResourceNames.HelpLabel,
                    ResourceNames.HyperLink,
                    ResourceNames.InstructionListSubHeading,
                    ResourceNames.Item1,
                    ResourceNames.Item2,
                    ResourceNames.Item3,
                    ResourceNames.Item4,
                    ResourceNames.OkButton,
                    ResourceNames.QuickTipsHelpDocument1,
                    ResourceNames.QuickTipsText1,
                    ResourceNames.StatusTipForLunchHarmonApp,
                    ResourceNames.StepNumber});
        }

        public class ResourceNames {
        
            public const string Header = "Header";
        
            public const string HelpId = "HelpId";
        
            public const string HelpLabel = "HelpLabel";
        
            public const string HyperLink = "HyperLink";
        
            public const string InstructionListSubHeading = "InstructionListSubHeading";
        
            public const string Item1 = "Item1";
        
            public const string Item2 = "Item2";
        
            public const string Item3 = "Item3";
        
            public const string Item4 = "Item4";
        
            public const string OkButton = "OkButton";
        
            public const string QuickTipsHelpDocument1 = "QuickTipsHelpDocument1";
        
            public const string QuickTipsText1 = "QuickTipsText1";
        
            public const string StatusTipForLunchHarmonApp = "StatusTipForLunchHarmonApp";
        
            public const string StepNumber = "StepNumber";
        }
    }
}
