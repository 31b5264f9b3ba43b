/*
 * Declares the value sets the web data layer uses for device setup, device flows, search results,
 * capabilities, device and gateway kinds, firmware images and operation statuses; it holds only
 * enums, with no methods or shared state. Several enums mix members that have explicit numbers
 * with members that have none. C# gives each member without an initializer the previous member's
 * value plus one, in source order, so a line's position decides its number. Enums marked
 * [DataContract] are serialized by DataContractSerializer, and each [EnumMember] member is written
 * by its name. Most of them share one contract namespace, and three use the serializer's default
 * namespace.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Runtime.Serialization;

    /// <summary>
    /// All Devices setup state
    /// </summary>
    public enum DeviceSetupState
    {
        /// <summary>
        /// Values are not in declaration order. PartiallySetup is 0, so default(DeviceSetupState),
        /// for example an unset field, reads as PartiallySetup rather than Setup.
        /// </summary>
        Setup = 1,
        PartiallySetup = 0,
        Failed = 2,
        /// <summary>
        /// Initial, MismatchCode and Success have no initializer and count on from Failed (2), so
        /// they become 3, 4 and 5. Changing Failed's number or inserting a line above them
        /// renumbers all three.
        /// </summary>
        Initial,
        MismatchCode,
        Success
    }

    /// <summary>
    /// Name is 0, so an unassigned FavouriteChannelSorting value is Name.
    /// </summary>
    public enum FavouriteChannelSorting
    {
        Name = 0,
        Number = 1
    }

    /// <summary>
    /// Device Flow
    /// </summary>
    public enum DeviceFlow
    {
        /// <summary>
        /// NotSpecified is 0, which is also the value of any DeviceFlow that has not been set.
        /// </summary>
        NotSpecified = 0,

        PublicDeviceSingleCodeFlow = 1,

        PublicDeviceMultiCodeCodeFlow = 2,

        CloseDeviceMatchFlow = 3,

        LastChanceMatchFlow = 4,

        PartialTeachFlow = 5,

        FullTeachFlow = 6,

        ReturningUserFlow = 7,
        /// <summary>
        /// Members from here to Step2 have no initializer and count up from ReturningUserFlow (7).
        /// AccessoryTyped is 8, AddDevice is 9, and Step2 ends the run at 34. Inserting a name
        /// inside the run shifts every later number by one.
        /// </summary>
        AccessoryTyped,
        AddDevice,
        AddDeviceFlow,
        AddPrivateDevice,
        AskMe,
        /// <summary>
        /// CloseMatch (13) is a different value from CloseDeviceMatchFlow (3). In the same way,
        /// FullTeach (22) differs from FullTeachFlow (6) and LastChance (23) differs from
        /// LastChanceMatchFlow (4), so a comparison against one never matches the other.
        /// </summary>
        CloseMatch,
        DeviceConfirmation,
        DeviceFixFlow,
        DeviceFlowIR,
        DeviceGlobalLanguageVersionSelectView,
        DeviceSearch,
        DoubleClickDevice,
        Fix,
        FixCommandFlow,
        FullTeach,
        LastChance,
        ModelTypo,
        PrivateAddFlow,
        PrivateDevice,
        PrivateIRBlaster,
        PrivateUnsupportedDevice,
        Private_confirm,
        Private_fail,
        Private_noconfirm,
        RebuildDevice,
        RemotelyUnderControl,
        /// <summary>
        /// Step2 is the last member numbered by counting, so new counted members belong above the
        /// aliases. A member placed after CSWebUrl without an initializer would take 7 + 1 = 8 and
        /// collide with AccessoryTyped.
        /// </summary>
        Step2,
        // the dashboard's settings of an account's device: the returning user's flow
        EntertainmentSettings = ReturningUserFlow,
        // the power method page's and the activity navigator's names of the same flow: the settings of a device
        // the user has (the navigator reads its device where the dashboard puts it, /temp/selectedDevice)
        AddLearnedDeviceSettings = ReturningUserFlow,
        /// <summary>
        /// Like the aliases around it, this name has the value 7 and compares equal to
        /// ReturningUserFlow. Because several names share 7, ToString cannot tell which one was
        /// meant, and a switch may list only one of them as a case label.
        /// </summary>
        PrivateDeviceDeviceType = ReturningUserFlow,
        // the customer-support start's settings of a device the user has (InitialViewModel puts it where the
        // dashboard does, /temp/selectedDevice): the returning user's flow
        CSWebUrl = ReturningUserFlow
    }

    /// <summary>
    /// Any is 0, the value of an unset DeviceCategory. Values do not carry over from the same names
    /// in DeviceType: Television is 3 here but 1 there, and SetTopBox is 2 here but a counted 164
    /// there.
    /// </summary>
    public enum DeviceCategory
    {
        /// <summary>
        /// Any.
        /// </summary>
        Any = 0,

        /// <summary>
        /// Audio and video receiver.
        /// </summary>
        AudioVideoReceiver = 1,

        /// <summary>
        /// Set Top box.
        /// </summary>
        SetTopBox = 2,

        /// <summary>
        /// Television.
        /// </summary>
        Television = 3,

        /// <summary>
        /// Blu ray DVD player.
        /// </summary>
        BluRayDvdPlayer = 4,

        /// <summary>
        /// Compansion box.
        /// </summary>
        CompansionBox = 5
    }

    /// <summary>
    /// An [EnumMember] with no Value is serialized as the member's name. Renaming a member
    /// therefore changes the serialized text even though its number stays the same, while changing
    /// a number leaves the text unchanged.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DeviceCapabilityType
    {
        /// <summary>
        /// None is 0, the value of a capability that has not been set.
        /// </summary>
        [EnumMember]
        None                  = 0,
        [EnumMember]
        Volume                = 1,
        [EnumMember]
        Display               = 2,
        [EnumMember]
        ChangingChannel       = 3,
        [EnumMember]
        PlayGame              = 4,
        [EnumMember]
        PlayMedia             = 5,
        [EnumMember]
        PlayMovie             = 6,
        [EnumMember]
        RunCalbeliaGoogleTV   = 7,
        [EnumMember]
        InputSwitching        = 8,
        [EnumMember]
        ControlsNetflix       = 9,
        [EnumMember]
        AccessInternet        = 10,
        [EnumMember]
        VideoCalling          = 11,
        [EnumMember]
        ControlsAppleTV       = 12,
        [EnumMember]
        ControlsRoku          = 13,
        [EnumMember]
        AutomationGateway     = 14,
        [EnumMember]
        ControlsComputer      = 15,
        [EnumMember]
        KeyboardTextEntry     = 16,
        [EnumMember]
        BluetoothHid          = 17,
        [EnumMember]
        UsbHid                = 18,
        [EnumMember]
        IPControl             = 19,
        [EnumMember]
        BluetoothAvrcp        = 20,
        [EnumMember]
        HomeAutomation        = 21,
        [EnumMember]
        MacOS                 = 22,
        [EnumMember]
        WindowsOS             = 23,
        [EnumMember]
        IsSmartTV             = 24,
        [EnumMember]
        TrackpadHID           = 25,
        [EnumMember]
        AcceleratedTrackpadHID= 26,
        [EnumMember]
        Channels              = 27,
        [EnumMember]
        ContentMetaData       = 28,
        [EnumMember]
        SingleIPDevice        = 29,
        [EnumMember]
        Infrared              = 30,
        [EnumMember]
        NoTextEntrySupport    = 31,
        [EnumMember]
        ControlsMediaPlayer   = 32,
        [EnumMember]
        ControlsSonos         = 33,
        [EnumMember]
        HomeControl           = 34,
        [EnumMember]
        Amplifier             = 35,
        [EnumMember]
        ZigBee                = 36,
        [EnumMember]
        ZWave                 = 37,
        [EnumMember]
        Module                = 38,
        [EnumMember]
        Lock                  = 39,
        [EnumMember]
        Thermostat            = 40,
        [EnumMember]
        Sensor                = 41,
        [EnumMember]
        Dimmer                = 42,
        [EnumMember]
        Switch                = 43,    
        [EnumMember]
        Lightbulb           = 44,
        /// <summary>
        /// Netflix (45) is a separate value from ControlsNetflix (9), just as NexusPlayer (46) is
        /// separate from the counted Nexus further down.
        /// </summary>
        [EnumMember]
        Netflix               = 45,
        [EnumMember]
        NexusPlayer           = 46,
        [EnumMember]
        SupportsOnlineApps    = 47,
        [EnumMember]
        ColourControl         = 48,
                               
        [EnumMember]
        Motion                = 49,
        [EnumMember]
        Moisture              = 50,
        [EnumMember]
        Contact               = 51,
        [EnumMember]
        Humidity              = 52,
        [EnumMember]
        Alarm                 = 53,
        [EnumMember]
        Temperature           = 54,
        [EnumMember]
        EnergyManagement      = 55,
        [EnumMember]
        ZHub                  = 56,        

        /// <summary>
        /// Numbers jump here from ZHub (56) to BDPlayer (58), and no member of this enum has the
        /// value 57.
        /// </summary>
        [EnumMember]
        BDPlayer              = 58,
        [EnumMember]
        SoundBar              = 59,
        [EnumMember]
        HDMICEC               = 60,
        [EnumMember]
        FourK                 = 61,

        [EnumMember]
        MultiZone             = 62,
        [EnumMember]
        MainZone              = 63,
        [EnumMember]
        Shield                = 64,

        [EnumMember]
        IPPairing             = 65,

        [EnumMember]
        HEOS                  = 66, 
        
        [EnumMember]
        TCPControl            = 67,

        [EnumMember]
        IPPairingYesOrNo      = 68,


        /// <summary>
        /// AppSupport (69) and BTAppSupport (74) are distinct capabilities with their own numbers,
        /// and neither includes the other.
        /// </summary>
        [EnumMember]
        AppSupport              = 69,
        
        [EnumMember]
        DynamicApps           = 70,

        [EnumMember]
        ProxyRequired          = 71,
        
        [EnumMember]
        AlexaSupported         = 72,

        [EnumMember]
        UnSupported            = 73,

        [EnumMember]
        BTAppSupport           = 74,

        [EnumMember]
        PlatformAppleTv        = 75,

        /// <summary>
        /// The PROD_113_ members form a separate block from 500 to 504, well above the 0 to 75 run.
        /// Explicit numbers added to the first run stay clear of this block until they reach 500.
        /// </summary>
        [EnumMember]
        PROD_113_UnSupported_No   = 500,
        [EnumMember]
        PROD_113_UnSupported_Yes  = 501,
        [EnumMember]
        PROD_113_BluetoothHid_Yes = 502,
        [EnumMember]
        PROD_113_KeyboardTextEntry_Yes = 503,
        [EnumMember]
        PROD_113_TrackpadHID_Yes = 504,
        /// <summary>
        /// From here on, each member counts on from PROD_113_TrackpadHID_Yes (504). ACSwitch is
        /// 505, DCAP_BLUETOOTH_KEYPRESS is 524, and the last one, ControlViaIr, is 594. Inserting a
        /// name in this run renumbers every name below it, which changes any stored numeric value
        /// but not the serialized names.
        /// </summary>
        [EnumMember] ACSwitch,
        [EnumMember] AmazonFireTv,
        [EnumMember] AndroidTV,
        [EnumMember] AppsAndServices,
        [EnumMember] Audio,
        [EnumMember] AudioGrouping,
        [EnumMember] AudioOut1,
        [EnumMember] AudioVideoSwitching,
        [EnumMember] Bluetooth,
        [EnumMember] BluetoothDevice,
        [EnumMember] Brand,
        [EnumMember] BrandZone2,
        [EnumMember] BridgeDevice,
        [EnumMember] CanDoInput,
        [EnumMember] ChannelChanging,
        [EnumMember] ControlViaHeos,
        [EnumMember] ControlViaIp,
        [EnumMember] ControlViaSonosHTTPAPI,
        [EnumMember] CrestronZ,
        [EnumMember] DCAP_BLUETOOTH_KEYPRESS,
        [EnumMember] DCAP_IP_KEYPRESS,
        [EnumMember] DCAP_IR_KEYPRESS,
        [EnumMember] DCAP_TCP_KEYPRESS,
        [EnumMember] DCAP_ZIGBEE_KEYPRESS,
        [EnumMember] DCAP_ZWAVE_KEYPRESS,
        [EnumMember] DeviceIsReceiver,
        [EnumMember] DishHopperAndJoey,
        [EnumMember] DisplayControl,
        [EnumMember] DisplaysDeviceCapabilities,
        [EnumMember] GENERIC_INITIATOR,
        [EnumMember] GENERIC_RESPONDER,
        [EnumMember] Game,
        [EnumMember] GoogleWearable,
        [EnumMember] GroupCoordinator,
        [EnumMember] HEOSGroupingComplete,
        [EnumMember] HEOSSpeakerGrouping,
        [EnumMember] HarmonyZ,
        [EnumMember] Headphones,
        [EnumMember] HeosPlayer,
        [EnumMember] HeosSpeakerDeviceCapability,
        [EnumMember] HeosSpeakerGrouping,
        [EnumMember] IDeviceGroupActionsInput,
        [EnumMember] IRZoneAware,
        [EnumMember] IdQuantumCommands,
        [EnumMember] InputSelection,
        [EnumMember] InputSelector,
        [EnumMember] IrCode,
        [EnumMember] IsSelfAppliance,
        [EnumMember] Keyboard,
        [EnumMember] ListenTo,
        [EnumMember] ListenToSonosWireless,
        [EnumMember] ListenToTrack,
        [EnumMember] MAIN_ZONE_SPEAKERS,
        [EnumMember] MasterVolume,
        [EnumMember] MediaTransport,
        [EnumMember] MultiZoneController,
        [EnumMember] MusicOnline,
        [EnumMember] Nexus,
        [EnumMember] Off,
        [EnumMember] PairableIPDevice,
        [EnumMember] Playback,
        [EnumMember] PlaysMedia,
        [EnumMember] Port,
        [EnumMember] PreferenceControl,
        [EnumMember] PrimaryActivityRole,
        [EnumMember] RoviGuide,
        [EnumMember] SECOND_ZONE_SPEAKERS,
        [EnumMember] SG_CONTROl,
        [EnumMember] SetSpeakers,
        [EnumMember] ShieldUX,
        [EnumMember] SmartTV,
        /// <summary>
        /// Sonos is counted as 576, a different value from ControlsSonos (33) and from SonosPlayer,
        /// which follows it as 580.
        /// </summary>
        [EnumMember] Sonos,
        [EnumMember] SonosGrouping,
        [EnumMember] SonosNativeCustomVirtualDevice,
        [EnumMember] SonosPlayer,
        [EnumMember] Speaker,
        [EnumMember] SpeakerHEOS,
        [EnumMember] SuperZone,
        [EnumMember] TV,
        [EnumMember] TextEntry,
        [EnumMember] TransitionDevice,
        [EnumMember] Undefined,
        [EnumMember] VolumeControlSupport,
        [EnumMember] VolumetoolbarSupport,
        [EnumMember] YamahaPlayer,
        [EnumMember] YesOrNoPairableIPDevice,
        [EnumMember] ZigbeeAndInfraredSupport,
        [EnumMember] ZonePromotion,
        [EnumMember] sonosGroupingComplete,
        [EnumMember] ControlViaIr
    }

    /// <summary>
    /// Values 0 to 2 are explicit. The enum has no [Flags], so BrandModelTypo (2) is its own value
    /// and not a combination: BrandTypo | ModelTypo is 0 | 1, which is 1.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DeviceManagerQuestionType
    {
        [EnumMember]
        BrandTypo = 0,

        [EnumMember]
        ModelTypo = 1,

        [EnumMember]
        BrandModelTypo = 2
    }

    /// <summary>
    /// Firmware Image Types
    /// </summary>
    public enum FirmwareImageType
    {
        /// <summary>
        /// Configuration Types
        /// </summary>
        Config = 0,

        /// <summary>
        /// System build type
        /// </summary>
        SysBuild = 1,

        /// <summary>
        /// Application build type
        /// </summary>
        AppBuild = 2,

        /// <summary>
        /// None of the other types
        /// </summary>
        None = 3,
        /// <summary>
        /// Counted members start after None (3): Application is 4 and Firmware is 5, running up to
        /// SUSFirmware at 13. Because None is 3 rather than 0, an unset FirmwareImageType is
        /// Config.
        /// </summary>
        Application,
        Firmware,
        FullFlash,
        Hub,
        Nova,
        PRODUCTION,
        REMOTE,
        Release,
        SUS,
        SUSFirmware
    }

    /// <summary>
    ///     Defines the *global* device search type.
    /// </summary>
    public enum GlobalDeviceSearchType
    {
        /// <summary>
        ///     Exact match found.
        /// </summary>
        ExactMatch = 1,

        /// <summary>
        ///     Found similar device, did you mean one of these?
        /// </summary>
        DidYouMeanMatch = 2,

        /// <summary>
        ///     Found very close device, can you confirm this one?
        /// </summary>
        CloseMatch = 3,

        /// <summary>
        ///     This looks suspicious, can you confirm this one?
        /// </summary>
        LastChanceMatch = 4,
            
        /// <summary>
        ///     A match was found through device auto-complete.
        /// </summary>
        DeviceAutocomplete = 5,
            
        /// <summary>
        ///     A match was found through manufacturer auto-complete.
        /// </summary>
        ManufacturerAutocomplete = 6,
        /// <summary>
        /// No member has the value 0, so default(GlobalDeviceSearchType) has no name, and ToString
        /// returns "0" for it. ClassificationMatch is 7, and the counted names follow: Auto is 8
        /// and Exact is 9, up to Specific at 15. Exact (9) and ExactMatch (1) are different values.
        /// </summary>
        ClassificationMatch = 7,
        Auto,
        Exact,
        ExactAndFuzzy,
        OrderedByLanguageDistance,
        Private,
        Public,
        PublicDeviceSearchForPrivateDeviceType,
        Specific
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DeviceCharacterizationType
    {
        [EnumMember]
        Full = 0,

        [EnumMember]
        Partial = 1,
        /// <summary>
        /// DetectLanguage counts on from Partial and is 2.
        /// </summary>
        [EnumMember] DetectLanguage
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum IRActionType
    {
        [EnumMember]
        IRPressAction = 0,

        [EnumMember]
        IRDev = 1,

        [EnumMember]
        IRHold = 2,

        [EnumMember]
        IRDelay = 3,
        /// <summary>
        /// The counted names follow the explicit codes 0 to 3: Delay is 4, IRDelayAction 5,
        /// IRDevAction 6, IRHoldAction 7 and Press 8. So Press and IRPressAction, or IRHold and
        /// IRHoldAction, never compare equal.
        /// </summary>
        [EnumMember] Delay,
        [EnumMember] IRDelayAction,
        [EnumMember] IRDevAction,
        [EnumMember] IRHoldAction,
        [EnumMember] Press
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DevActionType
    {
        /// <summary>
        /// No member has an initializer, so NotSpecified is 0 (the default), ForceState is 1 and
        /// SetState is 2. Reordering the lines changes these numbers.
        /// </summary>
        [EnumMember]
        NotSpecified,

        [EnumMember]
        ForceState,

        [EnumMember]
        SetState,
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum GlobalStateValueActionSetType
    {
        /// <summary>
        /// Also numbered by position: NotSpecified is 0, SetStateValue 1 and ChangeSetStateValue 2.
        /// </summary>
        [EnumMember]
        NotSpecified,

        [EnumMember]
        SetStateValue,

        [EnumMember]
        ChangeSetStateValue
    }

    /// <summary>
    /// The explicit numbers are listed out of numeric order and leave gaps; for example, no member
    /// is 17 or 50. Default is 999, and Unknown, at 0, is what an unset DeviceType holds.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DeviceType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Default = 999,

        [EnumMember]
        Amplifier = 19,

        [EnumMember]
        AudioVideoSwitch = 30,

        [EnumMember]
        CableBox = 14,

        [EnumMember]
        CDJukebox = 11,

        [EnumMember]
        CDPlayer = 3,

        [EnumMember]
        ClimateControl = 45,

        [EnumMember]
        Computer = 8,

        [EnumMember]
        DAT = 20,

        [EnumMember]
        DigitalMusicServer = 33,

        [EnumMember]
        DigitalSetTopBox = 12,

        [EnumMember]
        DVD = 4,

        [EnumMember]
        DVDRecorder = 34,

        [EnumMember]
        DVDVCR = 25,

        [EnumMember]
        DVDRVCR = 47,

        [EnumMember]
        GameConsole = 9,

        [EnumMember]
        GameConsoleWithDvd = 23,

        [EnumMember]
        HomeAppliance = 44,

        [EnumMember]
        Laptop = 10,

        [EnumMember]
        LaserdiscPlayer = 28,

        [EnumMember]
        LightController = 24,

        [EnumMember]
        MediaCenterPC = 35,

        [EnumMember]
        MiniSystemCDRadioCassette = 21,

        [EnumMember]
        MiniSystemDvdCDRadio = 22,

        [EnumMember]
        MiniSystemDvdVcrRadio = 32,

        [EnumMember]
        MinidiscPlayer = 29,

        [EnumMember]
        Monitor = 13,

        [EnumMember]
        Projector = 7,

        [EnumMember]
        PVR = 18,

        [EnumMember]
        RadioTuner = 36,

        [EnumMember]
        Satellite = 16,

        [EnumMember]
        StereoReceiver = 5,

        [EnumMember]
        TapeDeck = 6,

        [EnumMember]
        Television = 1,

        [EnumMember]
        TVDVD = 37,

        [EnumMember]
        TVDVDVCR = 38,

        [EnumMember]
        TVHDD = 48,

        [EnumMember]
        TVVCR = 15,

        [EnumMember]
        VCR = 2,

        [EnumMember]
        ZWave = 46,

        [EnumMember]
        TVCamera = 49,

        [EnumMember]
        AppleTV = 51,

        [EnumMember]
        Roku = 52,

        [EnumMember]
        AutomationGateway = 53,

        [EnumMember]
        AirConditioner = 54,

        [EnumMember]
        Fan = 55,

        [EnumMember]
        Blinds = 56,

        [EnumMember]
        Controller = 57,

        [EnumMember]
        DoorLock = 58,

        [EnumMember]
        Thermostat = 59,

        [EnumMember]
        Camera = 60,

        [EnumMember]
        ProjectorScreen = 61,

        [EnumMember]
        TVStand = 62,

        [EnumMember]
        MediaPlayer = 63,

        [EnumMember]
        Sensor = 65,

        [EnumMember]
        Plug = 66,

        [EnumMember]
        Dimmer = 67,

        [EnumMember]
        SmokeDetector = 68,

        [EnumMember]
        Remote = 69,

        [EnumMember]
        SoundBar = 70,
        /// <summary>
        /// Counted names continue from SoundBar (70), not from Default (999), because numbering
        /// follows the line just above. AVPlayer is 71, SetTopBox is 164, and WifiLight, the last,
        /// is 200, so the run stays below 999. Inserting a name among these members shifts every
        /// later value by one.
        /// </summary>
        [EnumMember] AVPlayer,
        [EnumMember] AVReceiver,
        [EnumMember] AVReceiverAmplifier,
        [EnumMember] All,
        [EnumMember] AudioAmplifierTapePlayer,
        [EnumMember] AudioDigitalAudioTape,
        [EnumMember] AudioPlayer,
        [EnumMember] AudioVideoReceiver,
        [EnumMember] BDR,
        [EnumMember] BDRAndHDDVDCombo,
        [EnumMember] Blind,
        [EnumMember] BluRay,
        [EnumMember] BluRayPlayer,
        [EnumMember] CALBELIA_HUB,
        [EnumMember] CD,
        /// <summary>
        /// Cable (86), CableSetTopBox (88) and the explicit CableBox (14) are three separate
        /// values, so code that matches one of them does not match the others.
        /// </summary>
        [EnumMember] Cable,
        [EnumMember] CableSatellite,
        [EnumMember] CableSetTopBox,
        [EnumMember] CassetteTapePlayer,
        [EnumMember] Cd,
        [EnumMember] ChangerCarouselJukebox,
        [EnumMember] Climate,
        [EnumMember] CombinationDvdVcr,
        [EnumMember] Computer_Upnp,
        [EnumMember] Custom,
        [EnumMember] DVHDTelevision,
        [EnumMember] DVR,
        [EnumMember] Desktop,
        [EnumMember] DigitalAudioAccessPoint,
        [EnumMember] DigitalVideoCorder,
        [EnumMember] DigitalVideoRecorderVcr,
        [EnumMember] DimmableLight,
        [EnumMember] DirecTV,
        [EnumMember] Dish,
        [EnumMember] Display,
        [EnumMember] Dongle,
        [EnumMember] DvdReceiver,
        [EnumMember] GameDevice,
        [EnumMember] GamePlayStation,
        [EnumMember] GamePlayStation2,
        [EnumMember] GamePlayStation3,
        [EnumMember] GameStation,
        [EnumMember] GameWii,
        [EnumMember] GameXbox,
        [EnumMember] GameXbox360,
        [EnumMember] HC_Lighting,
        [EnumMember] HC_TemperatureSensor,
        [EnumMember] HDDVD,
        [EnumMember] HDTV,
        [EnumMember] HDTVIDTV,
        [EnumMember] HDTVSlideBox,
        [EnumMember] HEOSGroup,
        [EnumMember] HarmonyConnect,
        [EnumMember] HomeAutomation,
        [EnumMember] HomeControl,
        [EnumMember] HomeTheaterPC,
        [EnumMember] Home_Automation_Device,
        [EnumMember] Home_Automation_Hub,
        [EnumMember] Hub,
        [EnumMember] HubAutomation,
        [EnumMember] HubControlDevice,
        [EnumMember] IROnlyRemote,
        [EnumMember] ImageServer,
        [EnumMember] Keyboard,
        [EnumMember] LCDIDTV,
        [EnumMember] Light,
        [EnumMember] Light2,
        [EnumMember] LightBulb,
        [EnumMember] LightingPreset,
        [EnumMember] Lock,
        [EnumMember] Mac,
        [EnumMember] MediaCenter,
        [EnumMember] MediaJukeBox,
        [EnumMember] MiniDiskPlayer,
        [EnumMember] MotorShade,
        [EnumMember] Mouse,
        [EnumMember] MultiDevice,
        [EnumMember] Music,
        [EnumMember] NestTStat,
        [EnumMember] NestThermostat,
        [EnumMember] NotSet,
        [EnumMember] Other,
        [EnumMember] PLASMAIDTV,
        [EnumMember] PhilipsCorpHue,
        [EnumMember] RFStreamingBridge,
        [EnumMember] RadioPlayer,
        [EnumMember] Receiver,
        [EnumMember] RemoteControl,
        [EnumMember] RoboticVacuumCleaner,
        [EnumMember] SATReceiver,
        [EnumMember] SDTVIDTV,
        [EnumMember] SatelliteReceiver,
        [EnumMember] Security,
        [EnumMember] SetTopBox,
        [EnumMember] SetupHubAutomation,
        [EnumMember] Shades,
        [EnumMember] Sink,
        [EnumMember] SmartControlDevice,
        [EnumMember] SmartLightBridge,
        [EnumMember] SmartLights,
        [EnumMember] Smartphone,
        [EnumMember] Sonos,
        [EnumMember] SonosGroup,
        [EnumMember] SonosMixer,
        [EnumMember] Source,
        [EnumMember] Speaker,
        [EnumMember] StreamingMusicDevice,
        [EnumMember] StreamingPlayer,
        [EnumMember] Switch,
        [EnumMember] TFTIDTV,
        /// <summary>
        /// TV is counted as 181 and is a different value from Television (1) and TVIDTV (182).
        /// </summary>
        [EnumMember] TV,
        [EnumMember] TVIDTV,
        [EnumMember] TVReceiver,
        [EnumMember] TV_Stb,
        [EnumMember] Tablet,
        [EnumMember] TabletOrSlate,
        [EnumMember] TelevisionDvd,
        [EnumMember] TelevisionDvdVcr,
        [EnumMember] TelevisionVcr,
        [EnumMember] Theater,
        [EnumMember] TiVo,
        [EnumMember] TivoHD,
        [EnumMember] TivoSlideBox,
        [EnumMember] Trackball,
        [EnumMember] Tuner,
        [EnumMember] Unspecified,
        [EnumMember] VideocassetteRecorder,
        [EnumMember] WatchTV,
        [EnumMember] Water,
        [EnumMember] WifiLight
    }

    /// <summary>
    /// This [DataContract] gives no namespace, so the serializer's default namespace applies
    /// instead of the one the enums above share. Enabled, Modified and Overridden count on from
    /// Completed (1) as 2, 3 and 4.
    /// </summary>
    [DataContract]
    public enum FeatureState
    {
        [EnumMember]
        NotCompleted = 0,

        [EnumMember]
        Completed = 1,
        [EnumMember] Enabled,
        [EnumMember] Modified,
        [EnumMember] Overridden
    }

    [DataContract]
    public enum GatewayStatus
    {
        /// <summary>
        /// The names are lowercase except Deleted. Since [EnumMember] here has no Value, the
        /// serialized text is the name as written, case included, such as "added" or "Deleted".
        /// Numbers follow position, from added (0) to configured (5).
        /// </summary>
        [EnumMember]
        added,

        [EnumMember]
        found,

        [EnumMember]
        discovered,
            
        [EnumMember]
        ok,
        [EnumMember] Deleted,
        [EnumMember] configured
    }

    [DataContract]
    public enum GatewayType
    {
        /// <summary>
        /// Position gives the numbers: harmony is 0 through wemo at 15, then Belkin at 16 up to
        /// zwave at 37.
        /// </summary>
        [EnumMember]
        harmony,

        [EnumMember]
        hue,
            
        [EnumMember]
        nest,

        [EnumMember]
        icontrol,

        [EnumMember]
        honeywell,

        [EnumMember]
        smartthings,

        [EnumMember]
        caseta,

        [EnumMember]
        rheem,

        [EnumMember]
        august,

        [EnumMember]
        moosehead,

        [EnumMember]
        lifx,

        [EnumMember]
        insteon,

        [EnumMember]
        qivicon,

        [EnumMember]
        ecobee,

        [EnumMember]
        hunterdouglas,

        [EnumMember]
        wemo,
        /// <summary>
        /// Names that differ only in case are separate members with their own numbers and
        /// serialized names. ZigBee is 30 and zigbee is 36, and LUTRON (21), Lutron (23) and lutron
        /// (32) are three different values, so a case-sensitive parse picks exactly one of them.
        /// </summary>
        [EnumMember] Belkin,
        [EnumMember] HarmonyHub,
        [EnumMember] HueGateway,
        [EnumMember] HunterDouglasGateway,
        [EnumMember] Kwikset,
        [EnumMember] LUTRON,
        [EnumMember] LifxGateway,
        [EnumMember] Lutron,
        [EnumMember] LutronCorp,
        [EnumMember] LutronGateway,
        [EnumMember] PEQ,
        [EnumMember] PHILIPS_HUE,
        [EnumMember] PhilipsCorp,
        [EnumMember] WeMoGateway,
        [EnumMember] ZigBee,
        [EnumMember] hansgrohe,
        [EnumMember] lutron,
        [EnumMember] nuheat,
        [EnumMember] pickawatt,
        [EnumMember] sensi,
        [EnumMember] zigbee,
        [EnumMember] zwave
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum DetectLanguageStatus
    {
        /// <summary>
        /// Success through NoMoreCommandExist take the explicit values 0 to 4.
        /// </summary>
        Success = 0,
        NeedMoreCommands = 1,
        Failure = 2,
        NoMatchFound = 3,
        NoMoreCommandExist = 4,
        /// <summary>
        /// FailedNoLanguageMatched counts on from NoMoreCommandExist (4) as 5, and the run
        /// continues up to Troubleshoot at 11.
        /// </summary>
        [EnumMember] FailedNoLanguageMatched,
        [EnumMember] IncorrectCategory,
        [EnumMember] IncorrectInputCode,
        [EnumMember] LanguageFound,
        [EnumMember] MoreCommands,
        [EnumMember] TooManyCodes,
        [EnumMember] Troubleshoot
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum GlobalDevicesSearchStatus
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        NoMatchFound = 1,

        [EnumMember]
        DidYouMean = 2, 

        [EnumMember]
        RemoteModelFound = 3,
        /// <summary>
        /// Counted names follow RemoteModelFound (3), from ExactMatch at 4 up to NotFound at 9.
        /// NoMatch (8), NotFound (9) and NoMatchFound (1) are three different values.
        /// </summary>
        [EnumMember] ExactMatch,
        [EnumMember] Found,
        [EnumMember] FoundMatch,
        [EnumMember] MultiMatch,
        [EnumMember] NoMatch,
        [EnumMember] NotFound
    }

    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public enum GetAllTeachingCommandsStatus
    {
        Success = 0,
        FailedDeviceIdNotFound = 1,
        FailedNoTemplateAvailableForDeviceType = 2,
        FailedDeviceTypeNotSet = 3,
        FailedUnknownReason = 4,
        /// <summary>
        /// OK follows FailedUnknownReason (4) and is 5, a different value from Success (0).
        /// </summary>
        [EnumMember] OK
    } 

    public enum GetPasswordQuestionResultStatus
    {
        Success = 0,
        FailedAccountNotFound = 1,
        FailedUnknownError = 2,
        /// <summary>
        /// UnknownEmailAddress follows FailedUnknownError and is 3. Unlike the status enums above,
        /// this enum carries no [DataContract].
        /// </summary>
        UnknownEmailAddress
    }
}
