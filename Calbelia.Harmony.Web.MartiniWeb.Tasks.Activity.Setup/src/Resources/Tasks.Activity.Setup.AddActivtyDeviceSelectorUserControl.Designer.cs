namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks.Activity.Setup." +
                            "AddActivtyDeviceSelectorUserControl", typeof(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string @AppHueDeviceInfoText {
            get {
                return ResourceManager.GetString("AppHueDeviceInfoText", resourceCulture);
            }
        }
        
        public static string @CapabilityControlsSonos {
            get {
                return ResourceManager.GetString("CapabilityControlsSonos", resourceCulture);
            }
        }

        public static string @CapabilityHEOS {
            get {
                return ResourceManager.GetString("CapabilityHEOS", resourceCulture);
            }
        }
        
        public static string @Click {
            get {
                return ResourceManager.GetString("Click", resourceCulture);
            }
        }
        
        public static string @FaqActivityTitlePlural {
            get {
                return ResourceManager.GetString("FaqActivityTitlePlural", resourceCulture);
            }
        }
        
        public static string @FaqActivityTitleSingular {
            get {
                return ResourceManager.GetString("FaqActivityTitleSingular", resourceCulture);
            }
        }
        
        public static string @HCProductHASupport {
            get {
                return ResourceManager.GetString("HCProductHASupport", resourceCulture);
            }
        }
        
        public static string @HEOS {
            get {
                return ResourceManager.GetString("HEOS", resourceCulture);
            }
        }
        
        public static string @HomeControlInstructionText {
            get {
                return ResourceManager.GetString("HomeControlInstructionText", resourceCulture);
            }
        }
        
        public static string @HueDeviceInfoText {
            get {
                return ResourceManager.GetString("HueDeviceInfoText", resourceCulture);
            }
        }
        
        public static string @ImagePath {
            get {
                return ResourceManager.GetString("ImagePath", resourceCulture);
            }
        }
        
        public static string @InstructionText {
            get {
                return ResourceManager.GetString("InstructionText", resourceCulture);
            }
        }
        
        public static string @ListenToHeos {
            get {
                return ResourceManager.GetString("ListenToHeos", resourceCulture);
            }
        }
        
        public static string @MoreInfoHelpDocuemnt {
            get {
                return ResourceManager.GetString("MoreInfoHelpDocuemnt", resourceCulture);
            }
        }
        
        public static string @MoreInfoHelpText {
            get {
                return ResourceManager.GetString("MoreInfoHelpText", resourceCulture);
            }
        }
        
        public static string @MoreInfoTextPlural {
            get {
                return ResourceManager.GetString("MoreInfoTextPlural", resourceCulture);
            }
        }
        
        public static string @MoreInfoTextSingular {
            get {
                return ResourceManager.GetString("MoreInfoTextSingular", resourceCulture);
            }
        }
        
        public static string @MultipleSpeakerErrorMessageForNonSpeakerActivity {
            get {
                return ResourceManager.GetString("MultipleSpeakerErrorMessageForNonSpeakerActivity", resourceCulture);
            }
        }
        
        public static string @MultipleSpeakerErrorMessageForSpeakerActivity {
            get {
                return ResourceManager.GetString("MultipleSpeakerErrorMessageForSpeakerActivity", resourceCulture);
            }
        }
        
        public static string @NestDeviceInfoText {
            get {
                return ResourceManager.GetString("NestDeviceInfoText", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingAccessInternet {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingAccessInternet", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingAnyDevice {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingAnyDevice", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingChangeChannel {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingChangeChannel", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsApp {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsApp", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsAppleTV {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsAppleTV", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsComputer {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsComputer", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsMediaPlayer {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsMediaPlayer", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsNetflix {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsNetflix", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsRoku {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsRoku", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsSonos {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsSonos", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlsSpeaker {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlsSpeaker", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingControlVolume {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingControlVolume", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingDisplayPicture {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingDisplayPicture", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingNexusPlayer {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingNexusPlayer", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingPlayGame {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingPlayGame", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingPlayMedia {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingPlayMedia", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMissingPlayMovie {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMissingPlayMovie", resourceCulture);
            }
        }
        
        public static string @NextButtonConditionTextForMultipleMultiZone {
            get {
                return ResourceManager.GetString("NextButtonConditionTextForMultipleMultiZone", resourceCulture);
            }
        }
        
        public static string @NextButtonTipHelpDocument {
            get {
                return ResourceManager.GetString("NextButtonTipHelpDocument", resourceCulture);
            }
        }
        
        public static string @NextButtonTipHelpText {
            get {
                return ResourceManager.GetString("NextButtonTipHelpText", resourceCulture);
            }
        }
        
        public static string @NoteText {
            get {
                return ResourceManager.GetString("NoteText", resourceCulture);
            }
        }
        
        public static string @OKText {
            get {
                return ResourceManager.GetString("OKText", resourceCulture);
            }
        }
        
        public static string @ORText {
            get {
                return ResourceManager.GetString("ORText", resourceCulture);
            }
        }
        
        public static string @QuickTipsHelpDocument {
            get {
                return ResourceManager.GetString("QuickTipsHelpDocument", resourceCulture);
            }
        }
        
        public static string @QuickTipsText {
            get {
                return ResourceManager.GetString("QuickTipsText", resourceCulture);
            }
        }
        
        public static string @SelectSpecificSonos {
            get {
                return ResourceManager.GetString("SelectSpecificSonos", resourceCulture);
            }
        }
        
        public static string @SelectSpecificSpeakers {
            get {
                return ResourceManager.GetString("SelectSpecificSpeakers", resourceCulture);
            }
        }
        
        public static string @SonoInfoText1 {
            get {
                return ResourceManager.GetString("SonoInfoText1", resourceCulture);
            }
        }
        
        public static string @SonoInfoText2 {
            get {
                return ResourceManager.GetString("SonoInfoText2", resourceCulture);
            }
        }
        
        public static string @SonosHeader {
            get {
                return ResourceManager.GetString("SonosHeader", resourceCulture);
            }
        }
        
        public static string @SonosSpeakersText {
            get {
                return ResourceManager.GetString("SonosSpeakersText", resourceCulture);
            }
        }
    }
}
