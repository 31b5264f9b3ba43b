#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    /// <summary>
    /// Localised texts of the input selection control.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Activity_Setup_SelectInputUserControl : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Activity_Setup_SelectInputUserControl() {
        }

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
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup.SelectInputUserControl", typeof(Tasks_Activity_Setup_SelectInputUserControl).Assembly));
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
        
        public static string DefaultChannelNumber {
            get {
                return ResourceManager.GetString("DefaultChannelNumber", _resourceCulture);
            }
        }
        
        public static string InputNotSupportedText {
            get {
                return ResourceManager.GetString("InputNotSupportedText", _resourceCulture);
            }
        }
        
        public static string NoInput {
            get {
                return ResourceManager.GetString("NoInput", _resourceCulture);
            }
        }
        
        public static string TunerInput_DefaultChannelSuffix {
            get {
                return ResourceManager.GetString("TunerInput_DefaultChannelSuffix", _resourceCulture);
            }
        }
        
        public static string TunerInput_LastChannelSuffix {
            get {
                return ResourceManager.GetString("TunerInput_LastChannelSuffix", _resourceCulture);
            }
        }
        
        public static string TunerInput_SelectChannelSuffix {
            get {
                return ResourceManager.GetString("TunerInput_SelectChannelSuffix", _resourceCulture);
            }
        }
        
        public static string TitleTextFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, ResourceManager.GetString("TitleTextFormat", _resourceCulture), arg0, arg1);
        }
    }
}
