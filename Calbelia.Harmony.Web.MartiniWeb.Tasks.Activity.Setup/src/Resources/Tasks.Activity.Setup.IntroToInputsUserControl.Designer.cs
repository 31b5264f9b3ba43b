namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Activity_Setup_IntroToInputsUserControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_IntroToInputsUserControl() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.IntroToI" +
                                            "nputsUserControl", typeof(Tasks_Activity_Setup_IntroToInputsUserControl).Assembly));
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
        
        public static string @and {
            get {
                return ResourceManager.GetString("and", _resourceCulture);
            }
        }
        
        public static string @InstructionText {
            get {
                return ResourceManager.GetString("InstructionText", _resourceCulture);
            }
        }
        
        public static string @InstructionVideoText {
            get {
                return ResourceManager.GetString("InstructionVideoText", _resourceCulture);
            }
        }
        
        public static string @NextText {
            get {
                return ResourceManager.GetString("NextText", _resourceCulture);
            }
        }
        
        public static string @QuickTipsHelpDocument {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string @QuickTipsText {
            get {
                return ResourceManager.GetString("QuickTipsText", _resourceCulture);
            }
        }
        
        public static string @SwitchingInputImagePath {
            get {
                return ResourceManager.GetString("SwitchingInputImagePath", _resourceCulture);
            }
        }

        public static string @SecondaryTitle1 {
            get {
                return ResourceManager.GetString("SecondaryTitle1", _resourceCulture);
            }
        }

        public static string @TitleText {
            get {
                return ResourceManager.GetString("TitleText", _resourceCulture);
            }
        }
        
        public static string @VideoImagePath {
            get {
                return ResourceManager.GetString("VideoImagePath", _resourceCulture);
            }
        }
        
        public static string @VideoPath {
            get {
                return ResourceManager.GetString("VideoPath", _resourceCulture);
            }
        }

        public static string @VideoTitle {
            get {
                return ResourceManager.GetString("VideoTitle", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new System.String[] {"and", "SecondaryTitle1", "InstructionText", "InstructionVideoText", "NextText", "QuickTipsHelpDocument", "QuickTipsText", "SwitchingInputImagePath", "TitleText", "VideoImagePath", "VideoPath", "VideoTitle"});
        }
        
        public static string InstructionTextFormat(object arg0) {
            return string.Format(_resourceCulture, InstructionText, arg0);
        }
        
        public static string TitleTextFormat(object arg0) {
            return string.Format(_resourceCulture, TitleText, arg0);
        }

        public class ResourceNames {
            
            public const string @and = "and";

            public const string InstructionText = "InstructionText";

            public const string InstructionVideoText = "InstructionVideoText";

            public const string NextText = "NextText";

            public const string SecondaryTitle1 = "SecondaryTitle1";

            public const string QuickTipsHelpDocument = "QuickTipsHelpDocument";

            public const string QuickTipsText = "QuickTipsText";

            public const string SwitchingInputImagePath = "SwitchingInputImagePath";

            public const string TitleText = "TitleText";

            public const string VideoImagePath = "VideoImagePath";

            public const string VideoPath = "VideoPath";

            public const string VideoTitle = "VideoTitle";
        }
    }
}
