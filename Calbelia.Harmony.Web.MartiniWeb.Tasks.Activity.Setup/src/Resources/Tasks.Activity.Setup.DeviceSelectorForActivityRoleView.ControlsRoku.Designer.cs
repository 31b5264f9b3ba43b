namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsRoku : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {

        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsRoku() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.D" +
                                            "eviceSelectorForActivityRoleView.ControlsRoku", typeof(Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsRoku).Assembly));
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
        ///   Looks up a localized string similar to Learn how to find a device to use as a source for your switch off favorite..
        /// </summary>
        public static string QuickTipsHelpDocumentId {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocumentId", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For the {0} activity, select the device your remote should control for switch on favorites..
        /// </summary>
        public static string TitleText {
            get {
                return ResourceManager.GetString("TitleText", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new string[] {
                        "QuickTipsHelpDocumentId",
                        "TitleText"});
        }
        
        public static string TitleTextFormat(object arg0) {
            return string.Format(_resourceCulture, TitleText, arg0);
        }
        
        public class ResourceNames {
            
            public const string QuickTipsHelpDocumentId = "QuickTipsHelpDocumentId";
            
            public const string TitleText = "TitleText";
        }
    }
}
