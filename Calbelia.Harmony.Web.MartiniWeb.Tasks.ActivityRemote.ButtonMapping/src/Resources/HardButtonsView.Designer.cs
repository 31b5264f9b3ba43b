#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources {
    /// <summary>
    /// Localised texts of the HardButtonsView screen.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HardButtonsView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public HardButtonsView() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.HardButtonsView", typeof(HardButtonsView).Assembly));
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
        
        public static string ActivityText {
            get {
                return ResourceManager.GetString("ActivityText", _resourceCulture);
            }
        }
        
        public static string AlertTextForNestSelection {
            get {
                return ResourceManager.GetString("AlertTextForNestSelection", _resourceCulture);
            }
        }
        
        public static string AlertTextForPhilipsHueSelection {
            get {
                return ResourceManager.GetString("AlertTextForPhilipsHueSelection", _resourceCulture);
            }
        }
        
        public static string AlertTextForSmartControlPhilipsHueSelection {
            get {
                return ResourceManager.GetString("AlertTextForSmartControlPhilipsHueSelection", _resourceCulture);
            }
        }
        
        public static string BlueButtonTipText {
            get {
                return ResourceManager.GetString("BlueButtonTipText", _resourceCulture);
            }
        }
        
        public static string BlueButtonTipTextForDeviceButton {
            get {
                return ResourceManager.GetString("BlueButtonTipTextForDeviceButton", _resourceCulture);
            }
        }
        
        public static string CommandsNotAvailableText {
            get {
                return ResourceManager.GetString("CommandsNotAvailableText", _resourceCulture);
            }
        }
        
        public static string DeviceText {
            get {
                return ResourceManager.GetString("DeviceText", _resourceCulture);
            }
        }
        
        public static string DisabledAddFixCommandText {
            get {
                return ResourceManager.GetString("DisabledAddFixCommandText", _resourceCulture);
            }
        }
        
        public static string HCMappingAlertText1 {
            get {
                return ResourceManager.GetString("HCMappingAlertText1", _resourceCulture);
            }
        }
        
        public static string HCMappingAlertText2 {
            get {
                return ResourceManager.GetString("HCMappingAlertText2", _resourceCulture);
            }
        }
        
        public static string HCRockersCommandText {
            get {
                return ResourceManager.GetString("HCRockersCommandText", _resourceCulture);
            }
        }
        
        public static string HelpDocument {
            get {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }
        
        public static string HelpDocumentWithRF {
            get {
                return ResourceManager.GetString("HelpDocumentWithRF", _resourceCulture);
            }
        }
        
        public static string HelpDocumentWithSequences {
            get {
                return ResourceManager.GetString("HelpDocumentWithSequences", _resourceCulture);
            }
        }
        
        public static string NoCommandText {
            get {
                return ResourceManager.GetString("NoCommandText", _resourceCulture);
            }
        }
        
        public static string SequenceNameExistsText {
            get {
                return ResourceManager.GetString("SequenceNameExistsText", _resourceCulture);
            }
        }
        
        public static string ToolTipCommandAssignedText {
            get {
                return ResourceManager.GetString("ToolTipCommandAssignedText", _resourceCulture);
            }
        }
        
        public static string ToolTipSequenceAssignedText {
            get {
                return ResourceManager.GetString("ToolTipSequenceAssignedText", _resourceCulture);
            }
        }
        
        public static string UnmappedFunctionText {
            get {
                return ResourceManager.GetString("UnmappedFunctionText", _resourceCulture);
            }
        }
        
        public static string ActivityFormat(object arg0) {
            return string.Format(_resourceCulture, ResourceManager.GetString("ActivityFormat", _resourceCulture), arg0);
        }
    }
}
