namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TeachCommandGuide : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private static object _internalSyncObject;

        public static object InternalSyncObject {
            get {
                if (_internalSyncObject == null) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources.TeachCommandGuide", typeof(TeachCommandGuide).Assembly));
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

        public static string InstructionTextPressButton {
            get {
                return ResourceManager.GetString("InstructionTextPressButton", _resourceCulture);
            }
        }

        public static string InstructionTextPressButtonSingleTeach {
            get {
                return ResourceManager.GetString("InstructionTextPressButtonSingleTeach", _resourceCulture);
            }
        }

        public static string PowerOnOff {
            get {
                return ResourceManager.GetString("PowerOnOff", _resourceCulture);
            }
        }

        public static string PowerToggle {
            get {
                return ResourceManager.GetString("PowerToggle", _resourceCulture);
            }
        }

        public static string InstructionTextPressButtonFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, InstructionTextPressButton, arg0, arg1);
        }

        public static string InstructionTextPressButtonSingleTeachFormat(object arg0) {
            return string.Format(_resourceCulture, InstructionTextPressButtonSingleTeach, arg0);
        }

        public class ResourceNames {
            public const string InstructionTextPressButton = "InstructionTextPressButton";
            public const string InstructionTextPressButtonSingleTeach = "InstructionTextPressButtonSingleTeach";
            public const string PowerOnOff = "PowerOnOff";
            public const string PowerToggle = "PowerToggle";
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged("InstructionTextPressButton", "InstructionTextPressButtonSingleTeach", "PowerOnOff", "PowerToggle");
        }
    }
}
