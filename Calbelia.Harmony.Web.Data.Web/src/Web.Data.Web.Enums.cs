/*
 * Shared enums for the web data layer: device icons, input and power methods, transport bits,
 * teaching and learning states, service kinds, storage and permission names, and soft-menu name
 * constants. Types marked DataContract serialize each member by its name, so renaming a member
 * changes the serialized text. Implicit numbering means that inserting a member shifts every value
 * that follows it.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting the contract namespace here places serialized Icon values in that XML namespace, so
    /// changing it changes the namespace of every serialized Icon.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum Icon
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Television = 1,
        [EnumMember] VCR = 2,
        [EnumMember] CDPlayer = 3,
        [EnumMember] DVD = 4,
        [EnumMember] StereoReceiver = 5,
        [EnumMember] TapeDeck = 6,
        [EnumMember] Projector = 7,
        [EnumMember] Computer = 8,
        [EnumMember] GameConsole = 9,
        [EnumMember] Laptop = 10,
        [EnumMember] CDJukebox = 11,
        [EnumMember] DigitalSetTopBox = 12,
        [EnumMember] Monitor = 13,
        [EnumMember] CableBox = 14,
        [EnumMember] TVVCR = 15,
        [EnumMember] Satellite = 16,
        [EnumMember] PVR = 18,
        [EnumMember] Amplifier = 19,
        [EnumMember] DAT = 20,
        [EnumMember] MiniSystemCDRadioCassette = 21,
        [EnumMember] MiniSystemDvdCDRadio = 22,
        [EnumMember] GameConsoleWithDvd = 23,
        [EnumMember] LightController = 24,
        [EnumMember] DVDVCR = 25,
        [EnumMember] LaserdiscPlayer = 28,
        [EnumMember] MinidiscPlayer = 29,
        [EnumMember] AudioVideoSwitch = 30,
        [EnumMember] MiniSystemDvdVcrRadio = 32,
        [EnumMember] DigitalMusicServer = 33,
        [EnumMember] DVDRecorder = 34,
        [EnumMember] MediaCenterPC = 35,
        [EnumMember] RadioTuner = 36,
        [EnumMember] TVDVD = 37,
        [EnumMember] TVDVDVCR = 38,
        [EnumMember] HomeAppliance = 44,
        [EnumMember] ClimateControl = 45,
        [EnumMember] ZWave = 46,
        [EnumMember] DVDRVCR = 47,
        [EnumMember] TVHDD = 48,
        [EnumMember] Revue = 49,
        [EnumMember] TVCamera = 50,
        [EnumMember] AppleTV = 51,
        [EnumMember] Roku = 52,
        [EnumMember] AutomationGateway = 53,
        [EnumMember] AirConditioner = 54,
        [EnumMember] Fan = 55,
        [EnumMember] Blinds = 56,
        [EnumMember] Controller = 57,
        [EnumMember] DoorLock = 58,
        [EnumMember] Thermostat = 59,
        [EnumMember] Camera = 60,
        [EnumMember] ProjectorScreen = 61,
        [EnumMember] TVStand = 62,
        [EnumMember] MediaPlayer = 63,
        [EnumMember] Sensor = 65,
        [EnumMember] Plug = 66,
        [EnumMember] Dimmer = 67,
        [EnumMember] SmokeDetector = 68,
        [EnumMember] Remote = 69,
        [EnumMember] SoundBar = 70,
        /// <summary>
        /// A separate block starts at 5555 and runs without gaps up to WeMo at 5575.
        /// </summary>
        [EnumMember] Nest = 5555,
        [EnumMember] SmartThings = 5556,
        [EnumMember] Peq = 5557,
        [EnumMember] Lutron = 5558,
        [EnumMember] iControl = 5559,
        [EnumMember] Honeywell = 5560,
        [EnumMember] Rheem = 5561,
        [EnumMember] August = 5562,
        [EnumMember] Lock = 5563,
        [EnumMember] Lamp = 5564,
        [EnumMember] Lifx = 5565,
        [EnumMember] Insteon = 5566,
        [EnumMember] Covering = 5567,
        [EnumMember] Custom = 5568,
        [EnumMember] Qivicon = 5569,
        [EnumMember] Ecobee = 5570,
        [EnumMember] Hopper = 5571,
        [EnumMember] Joey = 5572,
        [EnumMember] ExtScene = 5573,
        [EnumMember] HunterDouglas = 5574,
        [EnumMember] WeMo = 5575,
        /// <summary>
        /// Default is 999, so each later unnumbered member counts up from it: AugustSLP is 1000 and
        /// switchbinary is 1043. Inserting a member inside this run renumbers all members after it.
        /// </summary>
        [EnumMember] Default = 999,
        [EnumMember] AugustSLP,
        [EnumMember] BLIND,
        [EnumMember] Belkin,
        [EnumMember] DimmableLight,
        [EnumMember] EcobeSLP,
        [EnumMember] HoneywellSLP,
        [EnumMember] HoneywellTstat,
        [EnumMember] ICONVALUE_EMPTY,
        [EnumMember] InsteonSLP,
        [EnumMember] Kwikset,
        [EnumMember] LIGHTBULB,
        [EnumMember] LUTRONHUB,
        [EnumMember] LifxBulb,
        [EnumMember] LifxSLP,
        [EnumMember] LifxSmartBulb,
        [EnumMember] Light,
        [EnumMember] Lights,
        [EnumMember] LutronGateway,
        [EnumMember] LutronLight,
        [EnumMember] LutronSLP,
        [EnumMember] NestSLP,
        [EnumMember] NestThermostat,
        [EnumMember] PEQSLP,
        [EnumMember] PEQWIRELESS,
        [EnumMember] PHILIPSLIGHT,
        [EnumMember] PhilipsHue,
        [EnumMember] PowerViewHub,
        [EnumMember] QIVICONHUB,
        [EnumMember] QiviconHomeBase,
        [EnumMember] QiviconSLP,
        [EnumMember] RFStreamingBridge,
        [EnumMember] SCENE,
        [EnumMember] SWITCH,
        [EnumMember] SmartLighting,
        [EnumMember] SmartThingsSLP,
        /// <summary>
        /// SWITCH (1032) and Switch (1035) differ only in case, so case-sensitive parsing keeps
        /// them apart.
        /// </summary>
        [EnumMember] Switch,
        [EnumMember] WaterHeaterSLP,
        [EnumMember] WeMoSmartSwitch,
        [EnumMember] WemoSLP,
        [EnumMember] bd,
        [EnumMember] dimLight,
        [EnumMember] nas,
        [EnumMember] sonosicon,
        [EnumMember] switchbinary,
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum InputType
    {
        [EnumMember] NotSpecified = 0,
        [EnumMember] Discrete = 1,
        [EnumMember] MenuDiscrete = 2,
        [EnumMember] Toggle = 3,
        [EnumMember] MenuToggle = 4,
        [EnumMember] MultiMethod = 5,
        [EnumMember] SingleInput = 6,
        /// <summary>
        /// Unknown is -2, so Application, which follows unnumbered, becomes -1. Bluetooth then
        /// restarts at 7, and the rest run from 8 to 25, ending with Wifi.
        /// </summary>
        [EnumMember] Unknown = -2,
        [EnumMember] Application,
        [EnumMember] Bluetooth = 7,
        [EnumMember] Display,
        [EnumMember] HDMI,
        [EnumMember] HexCode,
        [EnumMember] HexCodeExtenderConnectedIR,
        [EnumMember] IRLibrary,
        [EnumMember] Infrared,
        [EnumMember] Linear,
        [EnumMember] Manual,
        [EnumMember] MultipleNumbers,
        [EnumMember] NoInput,
        [EnumMember] None,
        [EnumMember] OSD,
        [EnumMember] SEQUENCED,
        [EnumMember] SoundBar,
        [EnumMember] SourceIndexPriority,
        [EnumMember] SplitPowerKey,
        [EnumMember] USB2,
        [EnumMember] Wifi
    }

    /// <summary>
    /// Json is 0 here and in JsonResponseType, so it is the default when a value is unset.
    /// </summary>
    public enum JsonRequestType
    {
        Json,
        /// <summary>
        /// pngImage (1), jpgImage (2), Jpg (3) and Png (4) are four separate members with distinct
        /// values.
        /// </summary>
        pngImage,
        jpgImage,
        Jpg,
        Png,
        SaveDeviceImage,
        SaveProviderChannelLogoImage
    }

    public enum JsonResponseType
    {
        Json,
        Image,
        Byte,
        Generic,
        XmlImage
    }

    [DataContract]
    public enum KeyboardLayoutType
    {
        [EnumMember] Undefined,
        [EnumMember] QWERTY,
        [EnumMember] QWERTZ,
        [EnumMember] AZERTY
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum LearnedCommandStatus
    {
        [EnumMember] Learned,
        [EnumMember] Skipped,
        [EnumMember] Failed,
        [EnumMember] NotYetLearned,
        [EnumMember] InProgress
    }

    /// <summary>
    /// Values start at 1, so 0, the value of an unset field, names no member. TechSupport ends the
    /// run at 13.
    /// </summary>
    public enum LogType
    {
        Information = 1,
        Warning,
        Error,
        ApplicationLog,
        CreateAddUserOperations,
        DeviceLogFile_RemoteUpgrade,
        ErrorLogs,
        IPScan,
        MyHarmony,
        RemoteErrors,
        Savelogs,
        ServiceLogs,
        TechSupport
    }

    /// <summary>
    /// Values also start at 1, so None is 4, not 0, and ScartDevices is 5.
    /// </summary>
    public enum MenuToggleInputType
    {
        UniDirectional = 1,
        BiDirectional,
        MultiInput,
        None,
        ScartDevices,
    }

    /// <summary>
    /// Without a namespace argument, DataContract uses the default contract namespace built from
    /// the CLR namespace, unlike the types above that set one explicitly.
    /// </summary>
    [DataContract]
    public enum OperationType
    {
        [EnumMember] PutObjectInline,
        [EnumMember] DeleteObject,
        [EnumMember] ListBucket,
        /// <summary>
        /// DELETE and PUT follow as 3 and 4. Because the serialized form is the member name, these
        /// uppercase spellings are the serialized text.
        /// </summary>
        [EnumMember] DELETE,
        [EnumMember] PUT
    }

    [DataContract]
    public enum Permission
    {
        [EnumMember] READ,
        [EnumMember] WRITE,
        [EnumMember] READ_ACP,
        [EnumMember] WRITE_ACP,
        [EnumMember] FULL_CONTROL
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum PowerType
    {
        [EnumMember] NotSpecified = 0,
        [EnumMember] Toggle = 1,
        [EnumMember] Discrete = 2,
        [EnumMember] Manual = 3,
        [EnumMember] On = 4,
        [EnumMember] Off = 5,
        /// <summary>
        /// After Off = 5 the unnumbered members count up: AsIs is 6, None is 11, PowerOff is 14,
        /// PowerOn is 15, and Single ends at 17. On (4) and PowerOn (15) are therefore distinct
        /// values.
        /// </summary>
        [EnumMember] AsIs,
        [EnumMember] Default,
        [EnumMember] KeyPress,
        [EnumMember] Multiple,
        [EnumMember] NoPower,
        [EnumMember] None,
        [EnumMember] NotPowerable,
        [EnumMember] OnOff,
        [EnumMember] PowerOff,
        [EnumMember] PowerOn,
        [EnumMember] PowerToggle,
        [EnumMember] Single
    }

    [DataContract]
    public enum Region
    {
        [EnumMember] Unknown,
        [EnumMember] Amr,
        [EnumMember] Emea,
        [EnumMember] Global
    }

    /// <summary>
    /// Here EMEA is 1 and AMR is 2, the reverse of Region, where Amr is 1. An integer cast between
    /// the two types therefore swaps the regions, and RemoteRegion has no Global member.
    /// </summary>
    public enum RemoteRegion
    {
        Unknown,
        EMEA,
        AMR,
    }

    public enum RemoteSkin
    {
        EMEA,
        AMR,
        Circles,
        Classic
    }

    public enum ServiceType
    {
        Content,
        HP,
        Amazon,
        Others,
        LoggingService,
        AmazonImageService,
        Eqa,
        GenericService,
        HarmonyPlatformService,
        HomeCenter,
        Logging,
        LoggingServiceAPI,
        Member,
        OAuth,
        REST,
        RemoteUpdate,
        /// <summary>
        /// Rest (16) and REST (14) are separate members, and case-sensitive parsing of "Rest"
        /// selects this one.
        /// </summary>
        Rest,
        RestPlatform,
        Unknown,
        WebCloud
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum SetupRatingCommentCategoryType
    {
        [EnumMember] NotSpecified = 0,
        [EnumMember] OnlineSetup = 1,
        [EnumMember] RemoteControlDesign = 2,
        [EnumMember] ControlOfDevices = 3,
        [EnumMember] CustomerService = 4,
        [EnumMember] Documentation = 5,
        [EnumMember] Other = 6,
        [EnumMember] BasicSetup = 7,
        /// <summary>
        /// None and NotRequested follow BasicSetup as 8 and 9.
        /// </summary>
        [EnumMember] None,
        [EnumMember] NotRequested
    }

    /// <summary>
    /// As const fields, these strings are copied into each calling assembly at compile time, so
    /// callers must be rebuilt when a value changes.
    /// </summary>
    public static class SoftMenuName
    {
        public const string Device = "Device";
        public const string Activity = "Activity";
        public const string FavoriteChannels = "FavoriteChannels";
        /// <summary>
        /// Joins two parts with a dot: string.Format(SoftMenuNameFormat, Activity, "12") yields
        /// "Activity.12".
        /// </summary>
        public const string SoftMenuNameFormat = "{0}.{1}";
    }

    [DataContract]
    public enum StorageClass
    {
        /// <summary>
        /// STANDARD is 0, so an unset storage class reads as STANDARD, and UNKNOWN is 2.
        /// </summary>
        [EnumMember] STANDARD,
        [EnumMember] REDUCED_REDUNDANCY,
        [EnumMember] UNKNOWN
    }

    public enum TeachingStatus
    {
        /// <summary>
        /// SessionNotFound is 0, so a default-initialized status reports a missing session.
        /// </summary>
        SessionNotFound,
        WaitingToStartTeaching,
        TeachingInProgress,
        Success,
        Failure,
        Canceled,
        AllSkipped,
        NoMatchFound
    };

    [Flags]
    public enum TransportType
    {
        None = 0,
        Infrared = 1,
        UsbHid = 2,
        HdmiCec = 4,
        BluetoothAvrcp = 8,
        BluetoothHogp = 16,
        BluetoothHid = 32,
        IPControl = 64,
        TCPControl = 128,
        /// <summary>
        /// From here the unnumbered members take consecutive values 129 through 144, counting on
        /// from TCPControl.
        /// </summary>
        Bidirectional,
        BidirectionalToAllNetwork,
        Bluetooth4,
        BluetoothBLE,
        BluetoothChip,
        HID,
        /// <summary>
        /// HID (134) and Hid (135), RF and Rf, and IR and ir each differ only by case and hold
        /// different values.
        /// </summary>
        Hid,
        IP,
        IR,
        RF,
        Rf,
        SupportsBidirectionCommunication,
        TRANSPORT_TYPE_HID,
        ir,
        mcws,
        unknown
    };

    public enum UILanguageCommandState
    {
        /// <summary>
        /// Pending is 0, the default. IRCaptured (2) and IrSignalCaptured (6) are separate members.
        /// </summary>
        Pending,
        Learning,
        IRCaptured,
        Learned,
        Skipped,
        Error,
        IrSignalCaptured,
        Ready,
        TeachMutating,
        TeachReady,
        Teaching
    }
}
