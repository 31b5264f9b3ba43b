/*
 * Names the kinds of activity as a data contract enum. Every member carries EnumMember with no
 * Value, so each travels as its exact declared name, and its number is its position counted from 0
 * in the order written.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Serialized by member name under the contract namespace. Renaming a member breaks stored
    /// activities, and appending keeps the existing numeric values.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum ActivityType
    {
        /// <summary>
        /// NotSpecified is 0, the default of any ActivityType field that was never assigned, so an
        /// activity with no type set reads as NotSpecified; WatchTV is 1 and WatchDvd is 2.
        /// </summary>
        [EnumMember]
        NotSpecified,
        [EnumMember]
        WatchTV,
        [EnumMember]
        WatchDvd,
        [EnumMember]
        PlayGame,
        [EnumMember]
        ListenToMusic,
        [EnumMember]
        Custom,
        [EnumMember]
        SurfWeb,
        [EnumMember]
        WatchNetflix,
        [EnumMember]
        MakeVideoCall,
        [EnumMember]
        WatchAppleTV,
        [EnumMember]
        WatchRoku,
        [EnumMember]
        PCTV,
        [EnumMember]
        SmartTV,
        [EnumMember]
        WatchFireTV,
        [EnumMember]
        ListenToSonos,
		[EnumMember]
        WatchApp,
        [EnumMember]
		ListenToSpeaker,
		/// <summary>
		/// AccessInternet is 17, counting from NotSpecified at 0; inserting a member anywhere above
		/// a given member raises that member's number by one, while its serialized name stays the
		/// same.
		/// </summary>
		[EnumMember] AccessInternet,
		[EnumMember] Activity,
		[EnumMember] App,
		[EnumMember] AppleTV,
		[EnumMember] AudioAndVideoCategory,
		[EnumMember] AudioCategory,
		[EnumMember] Brand,
		[EnumMember] Browse,
		[EnumMember] Chromecast,
		[EnumMember] Cmd,
		[EnumMember] Computer,
		[EnumMember] Device,
		[EnumMember] DigitalReceiver,
		[EnumMember] EasySetupGeneric,
		[EnumMember] Entertainment,
		[EnumMember] Favorite,
		[EnumMember] FromDevice,
		[EnumMember] HEOS_ACTIVITY,
		[EnumMember] HarmonyAchat,
		[EnumMember] HeadlessCustom,
		[EnumMember] HeadlessDeviceDefined,
		[EnumMember] HeadlessHarmonyDefined,
		[EnumMember] HomeTheater,
		[EnumMember] IPTV,
		[EnumMember] Ivp,
		[EnumMember] LaunchAppOrGame,
		/// <summary>
		/// ListenMusic, ListenToMusic and Music are three distinct members; a serialized name maps
		/// to exactly one of them, with no aliasing between similar names.
		/// </summary>
		[EnumMember] ListenMusic,
		[EnumMember] ListenTo,
		[EnumMember] ListenToSonosRadio,
		[EnumMember] ListenToSpeakerG3,
		[EnumMember] ListenTv,
		[EnumMember] Media,
		[EnumMember] MediaPlayer,
		[EnumMember] MultiZone,
		[EnumMember] Music,
		[EnumMember] MusicControl,
		[EnumMember] MusicPowerControl,
		[EnumMember] Netflix,
		[EnumMember] Off,
		[EnumMember] Other,
		[EnumMember] PC,
		[EnumMember] PRESS_BUTTONS,
		[EnumMember] PlayMusic,
		[EnumMember] Power,
		[EnumMember] PowerOff,
		[EnumMember] Roku,
		[EnumMember] SONOS_ACTIVTY,
		[EnumMember] Smart,
		[EnumMember] Sonos,
		[EnumMember] Speaker,
		[EnumMember] TURN_OFF,
		[EnumMember] TV,
		[EnumMember] TVOnDemand,
		[EnumMember] Tuner,
		/// <summary>
		/// Turnoff and TURN_OFF are distinct members, because names match case-sensitively and the
		/// underscore is part of the name.
		/// </summary>
		[EnumMember] Turnoff,
		[EnumMember] Undefined,
		[EnumMember] User_Created,
		[EnumMember] VideoCall,
		[EnumMember] VideoConference,
		[EnumMember] ViewShows,
		[EnumMember] WHO_KNOWS,
		[EnumMember] Watch,
		[EnumMember] WatchCalbeliaGoogleTv,
		[EnumMember] WatchDVDBD,
		[EnumMember] WatchDwhdCamera,
		[EnumMember] WatchHdr,
		[EnumMember] WatchMovie,
		[EnumMember] WatchMovies,
		[EnumMember] WatchNexusPlayer,
		[EnumMember] WatchSmartTv,
		[EnumMember] WatchTelevision,
		[EnumMember] WatchVcr,
		[EnumMember] Watching,
		/// <summary>
		/// sequenced is last, so a member added after it takes the next number without moving any
		/// existing one.
		/// </summary>
		[EnumMember] sequenced
    }
}
