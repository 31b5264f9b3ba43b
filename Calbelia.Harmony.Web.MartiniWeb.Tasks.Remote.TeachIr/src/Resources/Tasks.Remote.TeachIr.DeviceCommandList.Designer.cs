namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources {
    /// <summary>
    /// String resources that can later be localized to provide language support.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_TeachIr_DeviceCommandList : Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Tasks_Remote_TeachIr_DeviceCommandList() {
            
        }
        
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(resourceMan, null)) {
                            global::System.Threading.Interlocked.Exchange(ref resourceMan, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources.Tasks.Remote.TeachIr.DeviceCommandList", typeof(Tasks_Remote_TeachIr_DeviceCommandList).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }  
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string command_0 {
            get {
                return ResourceManager.GetString("command_0", resourceCulture);
            }
        }
        
        public static string command_1 {
            get {
                return ResourceManager.GetString("command_1", resourceCulture);
            }
        }
        
        public static string command_2 {
            get {
                return ResourceManager.GetString("command_2", resourceCulture);
            }
        }
        
        public static string command_3 {
            get {
                return ResourceManager.GetString("command_3", resourceCulture);
            }
        }
        
        public static string command_4 {
            get {
                return ResourceManager.GetString("command_4", resourceCulture);
            }
        }
        
        public static string command_5 {
            get {
                return ResourceManager.GetString("command_5", resourceCulture);
            }
        }
        
        public static string command_6 {
            get {
                return ResourceManager.GetString("command_6", resourceCulture);
            }
        }
        
        public static string command_7 {
            get {
                return ResourceManager.GetString("command_7", resourceCulture);
            }
        }
        
        public static string command_8 {
            get {
                return ResourceManager.GetString("command_8", resourceCulture);
            }
        }
        
        public static string command_9 {
            get {
                return ResourceManager.GetString("command_9", resourceCulture);
            }
        }
        
        public static string command_a {
            get {
                return ResourceManager.GetString("command_a", resourceCulture);
            }
        }
        
        public static string command_advance {
            get {
                return ResourceManager.GetString("command_advance", resourceCulture);
            }
        }
        
        public static string command_alarm {
            get {
                return ResourceManager.GetString("command_alarm", resourceCulture);
            }
        }
        
        public static string command_alloff {
            get {
                return ResourceManager.GetString("command_alloff", resourceCulture);
            }
        }
        
        public static string command_allon {
            get {
                return ResourceManager.GetString("command_allon", resourceCulture);
            }
        }
        
        public static string command_angle {
            get {
                return ResourceManager.GetString("command_angle", resourceCulture);
            }
        }
        
        public static string command_aspect {
            get {
                return ResourceManager.GetString("command_aspect", resourceCulture);
            }
        }
        
        public static string command_audio {
            get {
                return ResourceManager.GetString("command_audio", resourceCulture);
            }
        }
        
        public static string command_autopreset {
            get {
                return ResourceManager.GetString("command_autopreset", resourceCulture);
            }
        }
        
        public static string command_b {
            get {
                return ResourceManager.GetString("command_b", resourceCulture);
            }
        }
        
        public static string command_back {
            get {
                return ResourceManager.GetString("command_back", resourceCulture);
            }
        }
        
        public static string command_balanceleft {
            get {
                return ResourceManager.GetString("command_balanceleft", resourceCulture);
            }
        }
        
        public static string command_balanceright {
            get {
                return ResourceManager.GetString("command_balanceright", resourceCulture);
            }
        }
        
        public static string command_band {
            get {
                return ResourceManager.GetString("command_band", resourceCulture);
            }
        }
        
        public static string command_bassdown {
            get {
                return ResourceManager.GetString("command_bassdown", resourceCulture);
            }
        }
        
        public static string command_bassup {
            get {
                return ResourceManager.GetString("command_bassup", resourceCulture);
            }
        }
        
        public static string command_blue {
            get {
                return ResourceManager.GetString("command_blue", resourceCulture);
            }
        }
        
        public static string command_brightness {
            get {
                return ResourceManager.GetString("command_brightness", resourceCulture);
            }
        }
        
        public static string command_c {
            get {
                return ResourceManager.GetString("command_c", resourceCulture);
            }
        }
        
        public static string command_channeldown {
            get {
                return ResourceManager.GetString("command_channeldown", resourceCulture);
            }
        }
        
        public static string command_channelprev {
            get {
                return ResourceManager.GetString("command_channelprev", resourceCulture);
            }
        }
        
        public static string command_channelup {
            get {
                return ResourceManager.GetString("command_channelup", resourceCulture);
            }
        }
        
        public static string command_chapternext {
            get {
                return ResourceManager.GetString("command_chapternext", resourceCulture);
            }
        }
        
        public static string command_chapterprev {
            get {
                return ResourceManager.GetString("command_chapterprev", resourceCulture);
            }
        }
        
        public static string command_clear {
            get {
                return ResourceManager.GetString("command_clear", resourceCulture);
            }
        }
        
        public static string command_contrast {
            get {
                return ResourceManager.GetString("command_contrast", resourceCulture);
            }
        }
        
        public static string command_d {
            get {
                return ResourceManager.GetString("command_d", resourceCulture);
            }
        }
        
        public static string command_dimmer {
            get {
                return ResourceManager.GetString("command_dimmer", resourceCulture);
            }
        }
        
        public static string command_directiondown {
            get {
                return ResourceManager.GetString("command_directiondown", resourceCulture);
            }
        }
        
        public static string command_directionleft {
            get {
                return ResourceManager.GetString("command_directionleft", resourceCulture);
            }
        }
        
        public static string command_directionright {
            get {
                return ResourceManager.GetString("command_directionright", resourceCulture);
            }
        }
        
        public static string command_directionup {
            get {
                return ResourceManager.GetString("command_directionup", resourceCulture);
            }
        }
        
        public static string command_disc1 {
            get {
                return ResourceManager.GetString("command_disc1", resourceCulture);
            }
        }
        
        public static string command_disc2 {
            get {
                return ResourceManager.GetString("command_disc2", resourceCulture);
            }
        }
        
        public static string command_disc3 {
            get {
                return ResourceManager.GetString("command_disc3", resourceCulture);
            }
        }
        
        public static string command_disc4 {
            get {
                return ResourceManager.GetString("command_disc4", resourceCulture);
            }
        }
        
        public static string command_disc5 {
            get {
                return ResourceManager.GetString("command_disc5", resourceCulture);
            }
        }
        
        public static string command_discprev {
            get {
                return ResourceManager.GetString("command_discprev", resourceCulture);
            }
        }
        
        public static string command_discskip {
            get {
                return ResourceManager.GetString("command_discskip", resourceCulture);
            }
        }
        
        public static string command_display {
            get {
                return ResourceManager.GetString("command_display", resourceCulture);
            }
        }
        
        public static string command_dolby_dts {
            get {
                return ResourceManager.GetString("command_dolby_dts", resourceCulture);
            }
        }
        
        public static string command_dubbing {
            get {
                return ResourceManager.GetString("command_dubbing", resourceCulture);
            }
        }
        
        public static string command_dvd_vcr {
            get {
                return ResourceManager.GetString("command_dvd_vcr", resourceCulture);
            }
        }
        
        public static string command_e {
            get {
                return ResourceManager.GetString("command_e", resourceCulture);
            }
        }
        
        public static string command_edit {
            get {
                return ResourceManager.GetString("command_edit", resourceCulture);
            }
        }
        
        public static string command_eject {
            get {
                return ResourceManager.GetString("command_eject", resourceCulture);
            }
        }
        
        public static string command_exit {
            get {
                return ResourceManager.GetString("command_exit", resourceCulture);
            }
        }
        
        public static string command_f {
            get {
                return ResourceManager.GetString("command_f", resourceCulture);
            }
        }
        
        public static string command_fanmode {
            get {
                return ResourceManager.GetString("command_fanmode", resourceCulture);
            }
        }
        
        public static string command_fanmodedown {
            get {
                return ResourceManager.GetString("command_fanmodedown", resourceCulture);
            }
        }
        
        public static string command_fanmodeup {
            get {
                return ResourceManager.GetString("command_fanmodeup", resourceCulture);
            }
        }
        
        public static string command_fastforward {
            get {
                return ResourceManager.GetString("command_fastforward", resourceCulture);
            }
        }
        
        public static string command_favorites {
            get {
                return ResourceManager.GetString("command_favorites", resourceCulture);
            }
        }
        
        public static string command_folder {
            get {
                return ResourceManager.GetString("command_folder", resourceCulture);
            }
        }
        
        public static string command_folderdown {
            get {
                return ResourceManager.GetString("command_folderdown", resourceCulture);
            }
        }
        
        public static string command_folderup {
            get {
                return ResourceManager.GetString("command_folderup", resourceCulture);
            }
        }
        
        public static string command_freeze {
            get {
                return ResourceManager.GetString("command_freeze", resourceCulture);
            }
        }
        
        public static string command_green {
            get {
                return ResourceManager.GetString("command_green", resourceCulture);
            }
        }
        
        public static string command_greenbutton {
            get {
                return ResourceManager.GetString("command_greenbutton", resourceCulture);
            }
        }
        
        public static string command_guide {
            get {
                return ResourceManager.GetString("command_guide", resourceCulture);
            }
        }
        
        public static string command_hdd {
            get {
                return ResourceManager.GetString("command_hdd", resourceCulture);
            }
        }
        
        public static string command_home {
            get {
                return ResourceManager.GetString("command_home", resourceCulture);
            }
        }
        
        public static string command_info {
            get {
                return ResourceManager.GetString("command_info", resourceCulture);
            }
        }
        
        public static string command_input1 {
            get {
                return ResourceManager.GetString("command_input1", resourceCulture);
            }
        }
        
        public static string command_input2 {
            get {
                return ResourceManager.GetString("command_input2", resourceCulture);
            }
        }
        
        public static string command_input3 {
            get {
                return ResourceManager.GetString("command_input3", resourceCulture);
            }
        }
        
        public static string command_input4 {
            get {
                return ResourceManager.GetString("command_input4", resourceCulture);
            }
        }
        
        public static string command_input5 {
            get {
                return ResourceManager.GetString("command_input5", resourceCulture);
            }
        }
        
        public static string command_input6 {
            get {
                return ResourceManager.GetString("command_input6", resourceCulture);
            }
        }
        
        public static string command_inputaux {
            get {
                return ResourceManager.GetString("command_inputaux", resourceCulture);
            }
        }
        
        public static string command_inputaux2 {
            get {
                return ResourceManager.GetString("command_inputaux2", resourceCulture);
            }
        }
        
        public static string command_inputbd {
            get {
                return ResourceManager.GetString("command_inputbd", resourceCulture);
            }
        }
        
        public static string command_inputcbl {
            get {
                return ResourceManager.GetString("command_inputcbl", resourceCulture);
            }
        }
        
        public static string command_inputcd {
            get {
                return ResourceManager.GetString("command_inputcd", resourceCulture);
            }
        }
        
        public static string command_inputcomponent {
            get {
                return ResourceManager.GetString("command_inputcomponent", resourceCulture);
            }
        }
        
        public static string command_inputcomponent1 {
            get {
                return ResourceManager.GetString("command_inputcomponent1", resourceCulture);
            }
        }
        
        public static string command_inputcomponent2 {
            get {
                return ResourceManager.GetString("command_inputcomponent2", resourceCulture);
            }
        }
        
        public static string command_inputdtv {
            get {
                return ResourceManager.GetString("command_inputdtv", resourceCulture);
            }
        }
        
        public static string command_inputdvd {
            get {
                return ResourceManager.GetString("command_inputdvd", resourceCulture);
            }
        }
        
        public static string command_inputdvi {
            get {
                return ResourceManager.GetString("command_inputdvi", resourceCulture);
            }
        }
        
        public static string command_inputdvr {
            get {
                return ResourceManager.GetString("command_inputdvr", resourceCulture);
            }
        }
        
        public static string command_inputhdmi1 {
            get {
                return ResourceManager.GetString("command_inputhdmi1", resourceCulture);
            }
        }
        
        public static string command_inputhdmi2 {
            get {
                return ResourceManager.GetString("command_inputhdmi2", resourceCulture);
            }
        }
        
        public static string command_inputmd {
            get {
                return ResourceManager.GetString("command_inputmd", resourceCulture);
            }
        }
        
        public static string command_inputmultich {
            get {
                return ResourceManager.GetString("command_inputmultich", resourceCulture);
            }
        }
        
        public static string command_inputnext {
            get {
                return ResourceManager.GetString("command_inputnext", resourceCulture);
            }
        }
        
        public static string command_inputpc {
            get {
                return ResourceManager.GetString("command_inputpc", resourceCulture);
            }
        }
        
        public static string command_inputphono {
            get {
                return ResourceManager.GetString("command_inputphono", resourceCulture);
            }
        }
        
        public static string command_inputrgb {
            get {
                return ResourceManager.GetString("command_inputrgb", resourceCulture);
            }
        }
        
        public static string command_inputsat {
            get {
                return ResourceManager.GetString("command_inputsat", resourceCulture);
            }
        }
        
        public static string command_inputsirius {
            get {
                return ResourceManager.GetString("command_inputsirius", resourceCulture);
            }
        }
        
        public static string command_inputsvideo {
            get {
                return ResourceManager.GetString("command_inputsvideo", resourceCulture);
            }
        }
        
        public static string command_inputsvideo2 {
            get {
                return ResourceManager.GetString("command_inputsvideo2", resourceCulture);
            }
        }
        
        public static string command_inputtape {
            get {
                return ResourceManager.GetString("command_inputtape", resourceCulture);
            }
        }
        
        public static string command_inputtuner {
            get {
                return ResourceManager.GetString("command_inputtuner", resourceCulture);
            }
        }
        
        public static string command_inputv_aux {
            get {
                return ResourceManager.GetString("command_inputv_aux", resourceCulture);
            }
        }
        
        public static string command_inputvcr {
            get {
                return ResourceManager.GetString("command_inputvcr", resourceCulture);
            }
        }
        
        public static string command_inputvga {
            get {
                return ResourceManager.GetString("command_inputvga", resourceCulture);
            }
        }
        
        public static string command_inputvideo1 {
            get {
                return ResourceManager.GetString("command_inputvideo1", resourceCulture);
            }
        }
        
        public static string command_inputvideo2 {
            get {
                return ResourceManager.GetString("command_inputvideo2", resourceCulture);
            }
        }
        
        public static string command_inputvideo3 {
            get {
                return ResourceManager.GetString("command_inputvideo3", resourceCulture);
            }
        }
        
        public static string command_keystonedown {
            get {
                return ResourceManager.GetString("command_keystonedown", resourceCulture);
            }
        }
        
        public static string command_keystoneup {
            get {
                return ResourceManager.GetString("command_keystoneup", resourceCulture);
            }
        }
        
        public static string command_levelup {
            get {
                return ResourceManager.GetString("command_levelup", resourceCulture);
            }
        }
        
        public static string command_light1 {
            get {
                return ResourceManager.GetString("command_light1", resourceCulture);
            }
        }
        
        public static string command_light10 {
            get {
                return ResourceManager.GetString("command_light10", resourceCulture);
            }
        }
        
        public static string command_light2 {
            get {
                return ResourceManager.GetString("command_light2", resourceCulture);
            }
        }
        
        public static string command_light3 {
            get {
                return ResourceManager.GetString("command_light3", resourceCulture);
            }
        }
        
        public static string command_light4 {
            get {
                return ResourceManager.GetString("command_light4", resourceCulture);
            }
        }
        
        public static string command_light5 {
            get {
                return ResourceManager.GetString("command_light5", resourceCulture);
            }
        }
        
        public static string command_light6 {
            get {
                return ResourceManager.GetString("command_light6", resourceCulture);
            }
        }
        
        public static string command_light7 {
            get {
                return ResourceManager.GetString("command_light7", resourceCulture);
            }
        }
        
        public static string command_light8 {
            get {
                return ResourceManager.GetString("command_light8", resourceCulture);
            }
        }
        
        public static string command_light9 {
            get {
                return ResourceManager.GetString("command_light9", resourceCulture);
            }
        }
        
        public static string command_lightoff {
            get {
                return ResourceManager.GetString("command_lightoff", resourceCulture);
            }
        }
        
        public static string command_lighton {
            get {
                return ResourceManager.GetString("command_lighton", resourceCulture);
            }
        }
        
        public static string command_livetv {
            get {
                return ResourceManager.GetString("command_livetv", resourceCulture);
            }
        }
        
        public static string command_mediacenter {
            get {
                return ResourceManager.GetString("command_mediacenter", resourceCulture);
            }
        }
        
        public static string command_memory {
            get {
                return ResourceManager.GetString("command_memory", resourceCulture);
            }
        }
        
        public static string command_menu {
            get {
                return ResourceManager.GetString("command_menu", resourceCulture);
            }
        }
        
        public static string command_mute {
            get {
                return ResourceManager.GetString("command_mute", resourceCulture);
            }
        }
        
        public static string command_mydvd {
            get {
                return ResourceManager.GetString("command_mydvd", resourceCulture);
            }
        }
        
        public static string command_mymusic {
            get {
                return ResourceManager.GetString("command_mymusic", resourceCulture);
            }
        }
        
        public static string command_mypictures {
            get {
                return ResourceManager.GetString("command_mypictures", resourceCulture);
            }
        }
        
        public static string command_mytv {
            get {
                return ResourceManager.GetString("command_mytv", resourceCulture);
            }
        }
        
        public static string command_myvideos {
            get {
                return ResourceManager.GetString("command_myvideos", resourceCulture);
            }
        }
        
        public static string command_nexttrack {
            get {
                return ResourceManager.GetString("command_nexttrack", resourceCulture);
            }
        }
        
        public static string command_num {
            get {
                return ResourceManager.GetString("command_num", resourceCulture);
            }
        }
        
        public static string command_option {
            get {
                return ResourceManager.GetString("command_option", resourceCulture);
            }
        }
        
        public static string command_oscillate {
            get {
                return ResourceManager.GetString("command_oscillate", resourceCulture);
            }
        }
        
        public static string command_output1 {
            get {
                return ResourceManager.GetString("command_output1", resourceCulture);
            }
        }
        
        public static string command_output2 {
            get {
                return ResourceManager.GetString("command_output2", resourceCulture);
            }
        }
        
        public static string command_output3 {
            get {
                return ResourceManager.GetString("command_output3", resourceCulture);
            }
        }
        
        public static string command_output4 {
            get {
                return ResourceManager.GetString("command_output4", resourceCulture);
            }
        }
        
        public static string command_output5 {
            get {
                return ResourceManager.GetString("command_output5", resourceCulture);
            }
        }
        
        public static string command_output6 {
            get {
                return ResourceManager.GetString("command_output6", resourceCulture);
            }
        }
        
        public static string command_pagedown {
            get {
                return ResourceManager.GetString("command_pagedown", resourceCulture);
            }
        }
        
        public static string command_pageup {
            get {
                return ResourceManager.GetString("command_pageup", resourceCulture);
            }
        }
        
        public static string command_pause {
            get {
                return ResourceManager.GetString("command_pause", resourceCulture);
            }
        }
        
        public static string command_picture {
            get {
                return ResourceManager.GetString("command_picture", resourceCulture);
            }
        }
        
        public static string command_pipchanneldown {
            get {
                return ResourceManager.GetString("command_pipchanneldown", resourceCulture);
            }
        }
        
        public static string command_pipchannelup {
            get {
                return ResourceManager.GetString("command_pipchannelup", resourceCulture);
            }
        }
        
        public static string command_pipinput {
            get {
                return ResourceManager.GetString("command_pipinput", resourceCulture);
            }
        }
        
        public static string command_pipposition {
            get {
                return ResourceManager.GetString("command_pipposition", resourceCulture);
            }
        }
        
        public static string command_pipswap {
            get {
                return ResourceManager.GetString("command_pipswap", resourceCulture);
            }
        }
        
        public static string command_piptoggle {
            get {
                return ResourceManager.GetString("command_piptoggle", resourceCulture);
            }
        }
        
        public static string command_play {
            get {
                return ResourceManager.GetString("command_play", resourceCulture);
            }
        }
        
        public static string command_poweroff {
            get {
                return ResourceManager.GetString("command_poweroff", resourceCulture);
            }
        }
        
        public static string command_poweron {
            get {
                return ResourceManager.GetString("command_poweron", resourceCulture);
            }
        }
        
        public static string command_powertoggle {
            get {
                return ResourceManager.GetString("command_powertoggle", resourceCulture);
            }
        }
        
        public static string command_presetnext {
            get {
                return ResourceManager.GetString("command_presetnext", resourceCulture);
            }
        }
        
        public static string command_presetprev {
            get {
                return ResourceManager.GetString("command_presetprev", resourceCulture);
            }
        }
        
        public static string command_prevtrack {
            get {
                return ResourceManager.GetString("command_prevtrack", resourceCulture);
            }
        }
        
        public static string command_program {
            get {
                return ResourceManager.GetString("command_program", resourceCulture);
            }
        }
        
        public static string command_ptydown {
            get {
                return ResourceManager.GetString("command_ptydown", resourceCulture);
            }
        }
        
        public static string command_ptyup {
            get {
                return ResourceManager.GetString("command_ptyup", resourceCulture);
            }
        }
        
        public static string command_random {
            get {
                return ResourceManager.GetString("command_random", resourceCulture);
            }
        }
        
        public static string command_rds {
            get {
                return ResourceManager.GetString("command_rds", resourceCulture);
            }
        }
        
        public static string command_rds_pty {
            get {
                return ResourceManager.GetString("command_rds_pty", resourceCulture);
            }
        }
        
        public static string command_record {
            get {
                return ResourceManager.GetString("command_record", resourceCulture);
            }
        }
        
        public static string command_record1 {
            get {
                return ResourceManager.GetString("command_record1", resourceCulture);
            }
        }
        
        public static string command_recordedtv {
            get {
                return ResourceManager.GetString("command_recordedtv", resourceCulture);
            }
        }
        
        public static string command_red {
            get {
                return ResourceManager.GetString("command_red", resourceCulture);
            }
        }
        
        public static string command_repeat {
            get {
                return ResourceManager.GetString("command_repeat", resourceCulture);
            }
        }
        
        public static string command_repeata_b {
            get {
                return ResourceManager.GetString("command_repeata_b", resourceCulture);
            }
        }
        
        public static string command_replay {
            get {
                return ResourceManager.GetString("command_replay", resourceCulture);
            }
        }
        
        public static string command_rewind {
            get {
                return ResourceManager.GetString("command_rewind", resourceCulture);
            }
        }
        
        public static string command_scene1 {
            get {
                return ResourceManager.GetString("command_scene1", resourceCulture);
            }
        }
        
        public static string command_scene2 {
            get {
                return ResourceManager.GetString("command_scene2", resourceCulture);
            }
        }
        
        public static string command_scene3 {
            get {
                return ResourceManager.GetString("command_scene3", resourceCulture);
            }
        }
        
        public static string command_scene4 {
            get {
                return ResourceManager.GetString("command_scene4", resourceCulture);
            }
        }
        
        public static string command_scene5 {
            get {
                return ResourceManager.GetString("command_scene5", resourceCulture);
            }
        }
        
        public static string command_scene6 {
            get {
                return ResourceManager.GetString("command_scene6", resourceCulture);
            }
        }
        
        public static string command_screendown {
            get {
                return ResourceManager.GetString("command_screendown", resourceCulture);
            }
        }
        
        public static string command_screenup {
            get {
                return ResourceManager.GetString("command_screenup", resourceCulture);
            }
        }
        
        public static string command_select {
            get {
                return ResourceManager.GetString("command_select", resourceCulture);
            }
        }
        
        public static string command_setup {
            get {
                return ResourceManager.GetString("command_setup", resourceCulture);
            }
        }
        
        public static string command_skipback {
            get {
                return ResourceManager.GetString("command_skipback", resourceCulture);
            }
        }
        
        public static string command_skipforward {
            get {
                return ResourceManager.GetString("command_skipforward", resourceCulture);
            }
        }
        
        public static string command_sleep {
            get {
                return ResourceManager.GetString("command_sleep", resourceCulture);
            }
        }
        
        public static string command_source {
            get {
                return ResourceManager.GetString("command_source", resourceCulture);
            }
        }
        
        public static string command_speakertogglea {
            get {
                return ResourceManager.GetString("command_speakertogglea", resourceCulture);
            }
        }
        
        public static string command_speakertoggleb {
            get {
                return ResourceManager.GetString("command_speakertoggleb", resourceCulture);
            }
        }
        
        public static string command_star {
            get {
                return ResourceManager.GetString("command_star", resourceCulture);
            }
        }
        
        public static string command_stop {
            get {
                return ResourceManager.GetString("command_stop", resourceCulture);
            }
        }
        
        public static string command_subtitle {
            get {
                return ResourceManager.GetString("command_subtitle", resourceCulture);
            }
        }
        
        public static string command_surroundmode {
            get {
                return ResourceManager.GetString("command_surroundmode", resourceCulture);
            }
        }
        
        public static string command_teletext {
            get {
                return ResourceManager.GetString("command_teletext", resourceCulture);
            }
        }
        
        public static string command_teletextcontents {
            get {
                return ResourceManager.GetString("command_teletextcontents", resourceCulture);
            }
        }
        
        public static string command_teletextindex {
            get {
                return ResourceManager.GetString("command_teletextindex", resourceCulture);
            }
        }
        
        public static string command_teletextreveal {
            get {
                return ResourceManager.GetString("command_teletextreveal", resourceCulture);
            }
        }
        
        public static string command_teletextsize {
            get {
                return ResourceManager.GetString("command_teletextsize", resourceCulture);
            }
        }
        
        public static string command_teletextsubpage {
            get {
                return ResourceManager.GetString("command_teletextsubpage", resourceCulture);
            }
        }
        
        public static string command_tempcooler {
            get {
                return ResourceManager.GetString("command_tempcooler", resourceCulture);
            }
        }
        
        public static string command_temphotter {
            get {
                return ResourceManager.GetString("command_temphotter", resourceCulture);
            }
        }
        
        public static string command_testtone {
            get {
                return ResourceManager.GetString("command_testtone", resourceCulture);
            }
        }
        
        public static string command_thx {
            get {
                return ResourceManager.GetString("command_thx", resourceCulture);
            }
        }
        
        public static string command_topmenu {
            get {
                return ResourceManager.GetString("command_topmenu", resourceCulture);
            }
        }
        
        public static string command_trebledown {
            get {
                return ResourceManager.GetString("command_trebledown", resourceCulture);
            }
        }
        
        public static string command_trebleup {
            get {
                return ResourceManager.GetString("command_trebleup", resourceCulture);
            }
        }
        
        public static string command_tunedirect {
            get {
                return ResourceManager.GetString("command_tunedirect", resourceCulture);
            }
        }
        
        public static string command_tunedown {
            get {
                return ResourceManager.GetString("command_tunedown", resourceCulture);
            }
        }
        
        public static string command_tuneup {
            get {
                return ResourceManager.GetString("command_tuneup", resourceCulture);
            }
        }
        
        public static string command_tvradio {
            get {
                return ResourceManager.GetString("command_tvradio", resourceCulture);
            }
        }
        
        public static string command_tvvcr {
            get {
                return ResourceManager.GetString("command_tvvcr", resourceCulture);
            }
        }
        
        public static string command_tvvideo {
            get {
                return ResourceManager.GetString("command_tvvideo", resourceCulture);
            }
        }
        
        public static string command_usb {
            get {
                return ResourceManager.GetString("command_usb", resourceCulture);
            }
        }
        
        public static string command_vcrfastforward {
            get {
                return ResourceManager.GetString("command_vcrfastforward", resourceCulture);
            }
        }
        
        public static string command_vcrpause {
            get {
                return ResourceManager.GetString("command_vcrpause", resourceCulture);
            }
        }
        
        public static string command_vcrplay {
            get {
                return ResourceManager.GetString("command_vcrplay", resourceCulture);
            }
        }
        
        public static string command_vcrrewind {
            get {
                return ResourceManager.GetString("command_vcrrewind", resourceCulture);
            }
        }
        
        public static string command_vcrstop {
            get {
                return ResourceManager.GetString("command_vcrstop", resourceCulture);
            }
        }
        
        public static string command_volumedown {
            get {
                return ResourceManager.GetString("command_volumedown", resourceCulture);
            }
        }
        
        public static string command_volumeup {
            get {
                return ResourceManager.GetString("command_volumeup", resourceCulture);
            }
        }
        
        public static string command_x {
            get {
                return ResourceManager.GetString("command_x", resourceCulture);
            }
        }
        
        public static string command_y {
            get {
                return ResourceManager.GetString("command_y", resourceCulture);
            }
        }
        
        public static string command_yellow {
            get {
                return ResourceManager.GetString("command_yellow", resourceCulture);
            }
        }
        
        public static string command_zoom {
            get {
                return ResourceManager.GetString("command_zoom", resourceCulture);
            }
        }
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(
                    "command_0",
                    "command_1",
                    "command_2",
                    "command_3",
                    "command_4",
                    "command_5",
                    "command_6",
                    "command_7",
                    "command_8",
                    "command_9",
                    "command_a",
                    "command_advance",
                    "command_alarm",
                    "command_alloff",
                    "command_allon",
                    "command_angle",
                    "command_aspect",
                    "command_audio",
                    "command_autopreset",
                    "command_b",
                    "command_back",
                    "command_balanceleft",
                    "command_balanceright",
                    "command_band",
                    "command_bassdown",
                    "command_bassup",
                    "command_blue",
                    "command_brightness",
                    "command_c",
                    "command_channeldown",
                    "command_channelprev",
                    "command_channelup",
                    "command_chapternext",
                    "command_chapterprev",
                    "command_clear",
                    "command_contrast",
                    "command_d",
                    "command_dimmer",
                    "command_directiondown",
                    "command_directionleft",
                    "command_directionright",
                    "command_directionup",
                    "command_disc1",
                    "command_disc2",
                    "command_disc3",
                    "command_disc4",
                    "command_disc5",
                    "command_discprev",
                    "command_discskip",
                    "command_display",
                    "command_dolby_dts",
                    "command_dubbing",
                    "command_dvd_vcr",
                    "command_e",
                    "command_edit",
                    "command_eject",
                    "command_exit",
                    "command_f",
                    "command_fanmode",
                    "command_fanmodedown",
                    "command_fanmodeup",
                    "command_fastforward",
                    "command_favorites",
                    "command_folder",
                    "command_folderdown",
                    "command_folderup",
                    "command_freeze",
                    "command_green",
                    "command_greenbutton",
                    "command_guide",
                    "command_hdd",
                    "command_home",
                    "command_info",
                    "command_input1",
                    "command_input2",
                    "command_input3",
                    "command_input4",
                    "command_input5",
                    "command_input6",
                    "command_inputaux",
                    "command_inputaux2",
                    "command_inputbd",
                    "command_inputcbl",
                    "command_inputcd",
                    "command_inputcomponent",
                    "command_inputcomponent1",
                    "command_inputcomponent2",
                    "command_inputdtv",
                    "command_inputdvd",
                    "command_inputdvi",
                    "command_inputdvr",
                    "command_inputhdmi1",
                    "command_inputhdmi2",
                    "command_inputmd",
                    "command_inputmultich",
                    "command_inputnext",
                    "command_inputpc",
                    "command_inputphono",
                    "command_inputrgb",
                    "command_inputsat",
                    "command_inputsirius",
                    "command_inputsvideo",
                    "command_inputsvideo2",
                    "command_inputtape",
                    "command_inputtuner",
                    "command_inputv_aux",
                    "command_inputvcr",
                    "command_inputvga",
                    "command_inputvideo1",
                    "command_inputvideo2",
                    "command_inputvideo3",
                    "command_keystonedown",
                    "command_keystoneup",
                    "command_levelup",
                    "command_light1",
                    "command_light10",
                    "command_light2",
                    "command_light3",
                    "command_light4",
                    "command_light5",
                    "command_light6",
                    "command_light7",
                    "command_light8",
                    "command_light9",
                    "command_lightoff",
                    "command_lighton",
                    "command_livetv",
                    "command_mediacenter",
                    "command_memory",
                    "command_menu",
                    "command_mute",
                    "command_mydvd",
                    "command_mymusic",
                    "command_mypictures",
                    "command_mytv",
                    "command_myvideos",
                    "command_nexttrack",
                    "command_num",
                    "command_option",
                    "command_oscillate",
                    "command_output1",
                    "command_output2",
                    "command_output3",
                    "command_output4",
                    "command_output5",
                    "command_output6",
                    "command_pagedown",
                    "command_pageup",
                    "command_pause",
                    "command_picture",
                    "command_pipchanneldown",
                    "command_pipchannelup",
                    "command_pipinput",
                    "command_pipposition",
                    "command_pipswap",
                    "command_piptoggle",
                    "command_play",
                    "command_poweroff",
                    "command_poweron",
                    "command_powertoggle",
                    "command_presetnext",
                    "command_presetprev",
                    "command_prevtrack",
                    "command_program",
                    "command_ptydown",
                    "command_ptyup",
                    "command_random",
                    "command_rds",
                    "command_rds_pty",
                    "command_record",
                    "command_record1",
                    "command_recordedtv",
                    "command_red",
                    "command_repeat",
                    "command_repeata_b",
                    "command_replay",
                    "command_rewind",
                    "command_scene1",
                    "command_scene2",
                    "command_scene3",
                    "command_scene4",
                    "command_scene5",
                    "command_scene6",
                    "command_screendown",
                    "command_screenup",
                    "command_select",
                    "command_setup",
                    "command_skipback",
                    "command_skipforward",
                    "command_sleep",
                    "command_source",
                    "command_speakertogglea",
                    "command_speakertoggleb",
                    "command_star",
                    "command_stop",
                    "command_subtitle",
                    "command_surroundmode",
                    "command_teletext",
                    "command_teletextcontents",
                    "command_teletextindex",
                    "command_teletextreveal",
                    "command_teletextsize",
                    "command_teletextsubpage",
                    "command_tempcooler",
                    "command_temphotter",
                    "command_testtone",
                    "command_thx",
                    "command_topmenu",
                    "command_trebledown",
                    "command_trebleup",
                    "command_tunedirect",
                    "command_tunedown",
                    "command_tuneup",
                    "command_tvradio",
                    "command_tvvcr",
                    "command_tvvideo",
                    "command_usb",
                    "command_vcrfastforward",
                    "command_vcrpause",
                    "command_vcrplay",
                    "command_vcrrewind",
                    "command_vcrstop",
                    "command_volumedown",
                    "command_volumeup",
                    "command_x",
                    "command_y",
                    "command_yellow",
                    "command_zoom");
        }
        
        public class ResourceNames {
            public const string command_0 = "command_0";
            public const string command_1 = "command_1";
            public const string command_2 = "command_2";
            public const string command_3 = "command_3";
            public const string command_4 = "command_4";
            public const string command_5 = "command_5";
            public const string command_6 = "command_6";
            public const string command_7 = "command_7";
            public const string command_8 = "command_8";
            public const string command_9 = "command_9";
            public const string command_a = "command_a";
            public const string command_advance = "command_advance";
            public const string command_alarm = "command_alarm";
            public const string command_alloff = "command_alloff";
            public const string command_allon = "command_allon";
            public const string command_angle = "command_angle";
            public const string command_aspect = "command_aspect";
            public const string command_audio = "command_audio";
            public const string command_autopreset = "command_autopreset";
            public const string command_b = "command_b";
            public const string command_back = "command_back";
            public const string command_balanceleft = "command_balanceleft";
            public const string command_balanceright = "command_balanceright";
            public const string command_band = "command_band";
            public const string command_bassdown = "command_bassdown";
            public const string command_bassup = "command_bassup";
            public const string command_blue = "command_blue";
            public const string command_brightness = "command_brightness";
            public const string command_c = "command_c";
            public const string command_channeldown = "command_channeldown";
            public const string command_channelprev = "command_channelprev";
            public const string command_channelup = "command_channelup";
            public const string command_chapternext = "command_chapternext";
            public const string command_chapterprev = "command_chapterprev";
            public const string command_clear = "command_clear";
            public const string command_contrast = "command_contrast";
            public const string command_d = "command_d";
            public const string command_dimmer = "command_dimmer";
            public const string command_directiondown = "command_directiondown";
            public const string command_directionleft = "command_directionleft";
            public const string command_directionright = "command_directionright";
            public const string command_directionup = "command_directionup";
            public const string command_disc1 = "command_disc1";
            public const string command_disc2 = "command_disc2";
            public const string command_disc3 = "command_disc3";
            public const string command_disc4 = "command_disc4";
            public const string command_disc5 = "command_disc5";
            public const string command_discprev = "command_discprev";
            public const string command_discskip = "command_discskip";
            public const string command_display = "command_display";
            public const string command_dolby_dts = "command_dolby_dts";
            public const string command_dubbing = "command_dubbing";
            public const string command_dvd_vcr = "command_dvd_vcr";
            public const string command_e = "command_e";
            public const string command_edit = "command_edit";
            public const string command_eject = "command_eject";
            public const string command_exit = "command_exit";
            public const string command_f = "command_f";
            public const string command_fanmode = "command_fanmode";
            public const string command_fanmodedown = "command_fanmodedown";
            public const string command_fanmodeup = "command_fanmodeup";
            public const string command_fastforward = "command_fastforward";
            public const string command_favorites = "command_favorites";
            public const string command_folder = "command_folder";
            public const string command_folderdown = "command_folderdown";
            public const string command_folderup = "command_folderup";
            public const string command_freeze = "command_freeze";
            public const string command_green = "command_green";
            public const string command_greenbutton = "command_greenbutton";
            public const string command_guide = "command_guide";
            public const string command_hdd = "command_hdd";
            public const string command_home = "command_home";
            public const string command_info = "command_info";
            public const string command_input1 = "command_input1";
            public const string command_input2 = "command_input2";
            public const string command_input3 = "command_input3";
            public const string command_input4 = "command_input4";
            public const string command_input5 = "command_input5";
            public const string command_input6 = "command_input6";
            public const string command_inputaux = "command_inputaux";
            public const string command_inputaux2 = "command_inputaux2";
            public const string command_inputbd = "command_inputbd";
            public const string command_inputcbl = "command_inputcbl";
            public const string command_inputcd = "command_inputcd";
            public const string command_inputcomponent = "command_inputcomponent";
            public const string command_inputcomponent1 = "command_inputcomponent1";
            public const string command_inputcomponent2 = "command_inputcomponent2";
            public const string command_inputdtv = "command_inputdtv";
            public const string command_inputdvd = "command_inputdvd";
            public const string command_inputdvi = "command_inputdvi";
            public const string command_inputdvr = "command_inputdvr";
            public const string command_inputhdmi1 = "command_inputhdmi1";
            public const string command_inputhdmi2 = "command_inputhdmi2";
            public const string command_inputmd = "command_inputmd";
            public const string command_inputmultich = "command_inputmultich";
            public const string command_inputnext = "command_inputnext";
            public const string command_inputpc = "command_inputpc";
            public const string command_inputphono = "command_inputphono";
            public const string command_inputrgb = "command_inputrgb";
            public const string command_inputsat = "command_inputsat";
            public const string command_inputsirius = "command_inputsirius";
            public const string command_inputsvideo = "command_inputsvideo";
            public const string command_inputsvideo2 = "command_inputsvideo2";
            public const string command_inputtape = "command_inputtape";
            public const string command_inputtuner = "command_inputtuner";
            public const string command_inputv_aux = "command_inputv_aux";
            public const string command_inputvcr = "command_inputvcr";
            public const string command_inputvga = "command_inputvga";
            public const string command_inputvideo1 = "command_inputvideo1";
            public const string command_inputvideo2 = "command_inputvideo2";
            public const string command_inputvideo3 = "command_inputvideo3";
            public const string command_keystonedown = "command_keystonedown";
            public const string command_keystoneup = "command_keystoneup";
            public const string command_levelup = "command_levelup";
            public const string command_light1 = "command_light1";
            public const string command_light10 = "command_light10";
            public const string command_light2 = "command_light2";
            public const string command_light3 = "command_light3";
            public const string command_light4 = "command_light4";
            public const string command_light5 = "command_light5";
            public const string command_light6 = "command_light6";
            public const string command_light7 = "command_light7";
            public const string command_light8 = "command_light8";
            public const string command_light9 = "command_light9";
            public const string command_lightoff = "command_lightoff";
            public const string command_lighton = "command_lighton";
            public const string command_livetv = "command_livetv";
            public const string command_mediacenter = "command_mediacenter";
            public const string command_memory = "command_memory";
            public const string command_menu = "command_menu";
            public const string command_mute = "command_mute";
            public const string command_mydvd = "command_mydvd";
            public const string command_mymusic = "command_mymusic";
            public const string command_mypictures = "command_mypictures";
            public const string command_mytv = "command_mytv";
            public const string command_myvideos = "command_myvideos";
            public const string command_nexttrack = "command_nexttrack";
            public const string command_num = "command_num";
            public const string command_option = "command_option";
            public const string command_oscillate = "command_oscillate";
            public const string command_output1 = "command_output1";
            public const string command_output2 = "command_output2";
            public const string command_output3 = "command_output3";
            public const string command_output4 = "command_output4";
            public const string command_output5 = "command_output5";
            public const string command_output6 = "command_output6";
            public const string command_pagedown = "command_pagedown";
            public const string command_pageup = "command_pageup";
            public const string command_pause = "command_pause";
            public const string command_picture = "command_picture";
            public const string command_pipchanneldown = "command_pipchanneldown";
            public const string command_pipchannelup = "command_pipchannelup";
            public const string command_pipinput = "command_pipinput";
            public const string command_pipposition = "command_pipposition";
            public const string command_pipswap = "command_pipswap";
            public const string command_piptoggle = "command_piptoggle";
            public const string command_play = "command_play";
            public const string command_poweroff = "command_poweroff";
            public const string command_poweron = "command_poweron";
            public const string command_powertoggle = "command_powertoggle";
            public const string command_presetnext = "command_presetnext";
            public const string command_presetprev = "command_presetprev";
            public const string command_prevtrack = "command_prevtrack";
            public const string command_program = "command_program";
            public const string command_ptydown = "command_ptydown";
            public const string command_ptyup = "command_ptyup";
            public const string command_random = "command_random";
            public const string command_rds = "command_rds";
            public const string command_rds_pty = "command_rds_pty";
            public const string command_record = "command_record";
            public const string command_record1 = "command_record1";
            public const string command_recordedtv = "command_recordedtv";
            public const string command_red = "command_red";
            public const string command_repeat = "command_repeat";
            public const string command_repeata_b = "command_repeata_b";
            public const string command_replay = "command_replay";
            public const string command_rewind = "command_rewind";
            public const string command_scene1 = "command_scene1";
            public const string command_scene2 = "command_scene2";
            public const string command_scene3 = "command_scene3";
            public const string command_scene4 = "command_scene4";
            public const string command_scene5 = "command_scene5";
            public const string command_scene6 = "command_scene6";
            public const string command_screendown = "command_screendown";
            public const string command_screenup = "command_screenup";
            public const string command_select = "command_select";
            public const string command_setup = "command_setup";
            public const string command_skipback = "command_skipback";
            public const string command_skipforward = "command_skipforward";
            public const string command_sleep = "command_sleep";
            public const string command_source = "command_source";
            public const string command_speakertogglea = "command_speakertogglea";
            public const string command_speakertoggleb = "command_speakertoggleb";
            public const string command_star = "command_star";
            public const string command_stop = "command_stop";
            public const string command_subtitle = "command_subtitle";
            public const string command_surroundmode = "command_surroundmode";
            public const string command_teletext = "command_teletext";
            public const string command_teletextcontents = "command_teletextcontents";
            public const string command_teletextindex = "command_teletextindex";
            public const string command_teletextreveal = "command_teletextreveal";
            public const string command_teletextsize = "command_teletextsize";
            public const string command_teletextsubpage = "command_teletextsubpage";
            public const string command_tempcooler = "command_tempcooler";
            public const string command_temphotter = "command_temphotter";
            public const string command_testtone = "command_testtone";
            public const string command_thx = "command_thx";
            public const string command_topmenu = "command_topmenu";
            public const string command_trebledown = "command_trebledown";
            public const string command_trebleup = "command_trebleup";
            public const string command_tunedirect = "command_tunedirect";
            public const string command_tunedown = "command_tunedown";
            public const string command_tuneup = "command_tuneup";
            public const string command_tvradio = "command_tvradio";
            public const string command_tvvcr = "command_tvvcr";
            public const string command_tvvideo = "command_tvvideo";
            public const string command_usb = "command_usb";
            public const string command_vcrfastforward = "command_vcrfastforward";
            public const string command_vcrpause = "command_vcrpause";
            public const string command_vcrplay = "command_vcrplay";
            public const string command_vcrrewind = "command_vcrrewind";
            public const string command_vcrstop = "command_vcrstop";
            public const string command_volumedown = "command_volumedown";
            public const string command_volumeup = "command_volumeup";
            public const string command_x = "command_x";
            public const string command_y = "command_y";
            public const string command_yellow = "command_yellow";
            public const string command_zoom = "command_zoom";
            
            public ResourceNames() {
            }
        }
    }
}
