namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    
    public class SwitchToMobileSetupView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public SwitchToMobileSetupView() {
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
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.SwitchToMobileSetupView", typeof(SwitchToMobileSetupView).Assembly));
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
        
        public static string BackText {
            get {
                return ResourceManager.GetString("BackText", _resourceCulture);
            }
        }
        
        public static string ContentText {
            get {
                return ResourceManager.GetString("ContentText", _resourceCulture);
            }
        }
        
        public static string ContentTextReturnUser {
            get {
                return ResourceManager.GetString("ContentTextReturnUser", _resourceCulture);
            }
        }
        
        public static string EditWifiSettingsText {
            get {
                return ResourceManager.GetString("EditWifiSettingsText", _resourceCulture);
            }
        }
        
        public static string GoToRemoteGalleryText {
            get {
                return ResourceManager.GetString("GoToRemoteGalleryText", _resourceCulture);
            }
        }
        
        public static string GuidedInstructionText1 {
            get {
                return ResourceManager.GetString("GuidedInstructionText1", _resourceCulture);
            }
        }
        
        public static string GuidedInstructionText2 {
            get {
                return ResourceManager.GetString("GuidedInstructionText2", _resourceCulture);
            }
        }
        
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        public static string InstructionText1 {
            get {
                return ResourceManager.GetString("InstructionText1", _resourceCulture);
            }
        }
        
        public static string InstructionText2 {
            get {
                return ResourceManager.GetString("InstructionText2", _resourceCulture);
            }
        }
        
        public static string SignOutAndSwitchToMobileText {
            get {
                return ResourceManager.GetString("SignOutAndSwitchToMobileText", _resourceCulture);
            }
        }
    }
}
