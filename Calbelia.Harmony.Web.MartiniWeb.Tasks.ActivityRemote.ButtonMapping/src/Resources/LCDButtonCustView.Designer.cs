#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources {
    /// <summary>
    /// Localised texts of the LCDButtonCustView screen.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LCDButtonCustView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public LCDButtonCustView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.LCDButtonCustView", typeof(LCDButtonCustView).Assembly));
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
        
        public static string AlreadyExistsPopupCommandText {
            get {
                return ResourceManager.GetString("AlreadyExistsPopupCommandText", _resourceCulture);
            }
        }
        
        public static string AlreadyExistsPopupCommandTitle {
            get {
                return ResourceManager.GetString("AlreadyExistsPopupCommandTitle", _resourceCulture);
            }
        }
        
        public static string AlreadyExistsPopupSequenceText {
            get {
                return ResourceManager.GetString("AlreadyExistsPopupSequenceText", _resourceCulture);
            }
        }
        
        public static string AlreadyExistsPopupSequenceTitle {
            get {
                return ResourceManager.GetString("AlreadyExistsPopupSequenceTitle", _resourceCulture);
            }
        }
        
        public static string CancelRestoreDefaultConfirmatioWithScreenSubTitle1 {
            get {
                return ResourceManager.GetString("CancelRestoreDefaultConfirmatioWithScreenSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelRestoreDefaultConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelRestoreDefaultConfirmationSubTitle1", _resourceCulture);
            }
        }
        
        public static string CancelRestoreDefaultConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelRestoreDefaultConfirmationSubTitle2", _resourceCulture);
            }
        }
        
        public static string CancelRestoreDefaultConfirmationWithSequenceSubTitle2 {
            get {
                return ResourceManager.GetString("CancelRestoreDefaultConfirmationWithSequenceSubTitle2", _resourceCulture);
            }
        }
        
        public static string FavoriteChannels {
            get {
                return ResourceManager.GetString("FavoriteChannels", _resourceCulture);
            }
        }
        
        public static string ActivityFormat(object arg0) {
            return string.Format(_resourceCulture, ResourceManager.GetString("ActivityFormat", _resourceCulture), arg0);
        }
    }
}
