using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ChangeChannel: ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ChangeChannel() {}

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
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setu" +
                                            "p.DeviceSelectorForActivityRoleView.ChangeChannel", typeof(Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ChangeChannel).Assembly));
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
        
        public static string GTVHelpTest {
            get {
                return ResourceManager.GetString("GTVHelpTest", _resourceCulture);
            }
        }
        
        public static string QuickTipsHelpDocumentId {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocumentId", _resourceCulture);
            }
        }
        
        public static string TitleText {
            get {
                return ResourceManager.GetString("TitleText", _resourceCulture);
            }
        }

        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new string[] { ResourceNames.GTVHelpTest, ResourceNames.QuickTipsHelpDocumentId, ResourceNames.TitleText });
        }

        public class ResourceNames
        {
            public const string GTVHelpTest = "GTVHelpTest";
            public const string QuickTipsHelpDocumentId = "QuickTipsHelpDocumentId";
            public const string TitleText = "TitleText";
        }

        public static string GTVHelpTestFormat(object arg0) {
            return string.Format(_resourceCulture, GTVHelpTest, arg0);
        }
        
        public static string TitleTextFormat(object arg0) {
            return string.Format(_resourceCulture, TitleText, arg0);
        }
    }
}
