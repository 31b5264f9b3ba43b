/*
 * Gathers the string skin ids that name remote products and product combinations, lists that group
 * some of those ids, and enums for product families, remote modes, upgrade flows and hub firmware
 * states. It also holds names of IP-controlled devices and region numbers.
 * LastStand_ProductIdentifierToProductDisplayName turns a skin id into a display name by switching
 * over these constants. IsHarmonySupportedIPDevice rebuilds IP_CAPABLE_DEVICES from three device
 * names before it checks a name against that list. The only shared mutable state is
 * IP_CAPABLE_DEVICES and the two public lists, which any caller can change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calbelia.Harmony.Web.Data.Web
{
    public static class RemoteInfoConstants
    {
        /// <summary>
        /// Stays null until the first IsHarmonySupportedIPDevice call. Every call then replaces it
        /// with a new three-entry list, so entries added from outside last only until the next
        /// call.
        /// </summary>
        public static IList<string> IP_CAPABLE_DEVICES;

        public const string White = "White";

        /// <summary>
        /// Skin ids are compared as exact text, not as numbers, so "78" matches but "078" does not.
        /// AMR and EMEA pairs give one product two ids, and code that groups a product has to test
        /// both.
        /// </summary>
        public const string SKIN_HARMONY300_AMR = "78";
        public const string SKIN_HARMONY300_EMEA = "79";

        public const string SKIN_HARMONY200_AMR = "80";
        public const string SKIN_HARMONY200_EMEA = "81";

        public const string SKIN_MOLSON_H600 = "71";
        public const string SKIN_MOLSON_H600_EMEA = "73";

        public const string SKIN_MOLSON_H650 = "72";
        public const string SKIN_MOLSON_H650_EMEA = "74";

        public const string SKIN_MOLSON_H665 = "75";

        public const string SKIN_MOLSON_H700 = "66";
        public const string SKIN_MOLSON_H700_EMEA = "69";

        public const string SKIN_HARMONY_LINK = "999";
        public const string SKIN_HARMONY_KA = "84";

        public const string SKIN_OLIVE_AMR = "82";
        public const string SKIN_OLIVE_EMEA = "83";

        public const string SKIN_RAVENSWOOD_AMR = "86";
        public const string SKIN_RAVENSWOOD_EMEA = "87";

        public const string SKIN_HARMONYONE = "54";

        public const string SKIN_HARMONYTOUCH = "99";

        /// <summary>
        /// Most dotted ids join, in ascending numeric order, ids that also stand alone here:
        /// "97.100" is SKIN_HARMONYULTIMATEHUB "97" with SKIN_HARMONYULTIMATE_LE "100". The whole
        /// string is compared, so testing a combination id for equality with one of its parts never
        /// matches.
        /// </summary>
        public const string SKIN_HARMONYULTIMATE = "97.100";
        public const string SKIN_HARMONYULTIMATE_LE = "100";

        // Base remote without Touch
        public const string SKIN_HARMONYULTIMATEHUB = "97";

        // Base remote with Touch
        public const string SKIN_SPRITE = "98";

        public const string SKIN_HARMONYSMARTCONTROL = "97.98";

        public const string SKIN_HARMONYTOUCHANDHUB = "97.99";
        public const string SKIN_HARMONYTOUCHANDSMARTCONTROL = "97.98.99";

        public const string SKIN_HARMONYTOUCHANDHUBANDKEYBOARD = "97.99.101";
        public const string SKIN_HARMONYTOUCHANDSMARTCONTROLANDKEYBOARD = "97.98.99.101";

        public const string SKIN_HARMONYKEYBOARDCONTROL = "97.101";
        public const string SKIN_HARMONYKEYBOARDANDSMARTCONTROL = "97.98.101";
        /// <summary>
        /// This shares the value "97.99.101" with SKIN_HARMONYTOUCHANDHUBANDKEYBOARD. The two names
        /// can't both be case labels in one switch, and a stored id can't tell which of them it
        /// was.
        /// </summary>
        public const string SKIN_HARMONYKEYBOARDANDULTIMATEHUB = "97.99.101";
        public const string SKIN_HARMONYKEYBOARD = "101";

        public const string SKIN_HARMONYULTIMATEONE = "102";
        public const string SKIN_HARMONYULTIMATEONEANDHUB = "97.102";
        public const string SKIN_HARMONYULTIMATEONEANDSMARTCONTROL = "97.98.102";
        public const string SKIN_HARMONYULTIMATEONEANDHUBANDKEYBOARD = "97.101.102";
        public const string SKIN_HARMONYULTIMATEONEANDSMARTCONTROLANDKEYBOARD = "97.98.101.102";

        public const string SKIN_HARMONYULTIMATEANDSMARTCONTROL = "97.98.100";
        public const string SKIN_HARMONYULTIMATEANDSMARTCONTROLANDKEYBOARD = "97.98.100.101";
        public const string SKIN_HARMONYULTIMATEANDKEYBOARD = "97.100.101";

        public const string SKIN_HARMONY_350 = "104";

        public const string SKIN_HARMONYHOMEHUB = "106";
        public const string SKIN_HARMONYULTIMATEHOME = "105.106";
        public const string SKIN_HARMONYULTIMATEHOMEREMOTE = "105";
        public const string SKIN_HARMONYHOMECONTROL = "106.107";
        public const string SKIN_HARMONYHOMECONTROLCOSMO = "107";
        public const string SKIN_HARMONYULTIMATEHOMEWHITE = "106.108";
        public const string SKIN_HARMONYULTIMATEHOMEREMOTEWHITE = "108";

        public const string SKIN_HARMONYELITEPLUS = "106.111";
        public const string SKIN_HARMONYELITEPLUSREMOTE = "111";

        public const string SKIN_HARMONYELITE = "112";

        public const string SKIN_HARMONYEXPRESSHUB = "113";
        public const string SKIN_HARMONYEXPRESS = "113.114";

        public const string SKIN_HARMONYHOMECONTROLWHITE = "106.109";
        public const string SKIN_HARMONYHOMECONTROLCOSMOWHITE = "109";

        //Harmony Pro
        public const string SKIN_HARMONYPRO2400REMOTE = "116";
        public const string SKIN_HARMONYPRO2400HUB = "115";
        public const string SKIN_HARMONYPRO2400 = "115.116";

        public const string SKIN_DUMMY_FOR_EXTENDERMODE_FAQ = "9999";

        /// <summary>
        /// Holds four remote-only skins, each of which also sits inside a dotted combination id,
        /// such as "105" in "105.106". The combination ids are not listed, so a membership test
        /// needs the remote's own id. Because this is a public static List, an Add or Remove
        /// anywhere changes it for every reader.
        /// </summary>
        public static List<string> LE_TYPE_REMOTES = new List<string>()
        {
            SKIN_HARMONYULTIMATE_LE,
            SKIN_HARMONYULTIMATEHOMEREMOTE,
            SKIN_HARMONYULTIMATEHOMEREMOTEWHITE,
            SKIN_HARMONYELITEPLUSREMOTE
        };
        
        /// <summary>
        /// Holds seven ids. All four LE_TYPE_REMOTES entries are here, plus SKIN_HARMONYTOUCH,
        /// SKIN_HARMONYULTIMATEONE and SKIN_HARMONYELITE. Like LE_TYPE_REMOTES, it is built once
        /// when the class is initialized and is shared and mutable.
        /// </summary>
        public static List<string> TOUCH_BASED_REMOTES = new List<string>()
        {
            SKIN_HARMONYTOUCH,
            SKIN_HARMONYULTIMATE_LE,
            SKIN_HARMONYULTIMATEONE,
            SKIN_HARMONYULTIMATEHOMEREMOTE,
            SKIN_HARMONYULTIMATEHOMEREMOTEWHITE,
            SKIN_HARMONYELITEPLUSREMOTE,
            SKIN_HARMONYELITE
        };

        /// <summary>
        /// Members without an explicit value count up from Unsupported = 0, so Harmony300 is 1 and
        /// Molson is 2. Inserting a member renumbers every implicitly numbered member after it,
        /// Simpleset and Grid included. None shares 0 with Unsupported, and ULTIMATE_ONE and
        /// ULTIMATE_ONE_PLUS share values with HarmonyElitePlus and HarmonyElite. For such a value,
        /// Enum.GetName or ToString may give either name, and a switch can't list both. Gin and
        /// GIN, and Ravenswood and RAVENSWOOD, are separate members with separate values.
        /// </summary>
        public enum ProductFamily
        {
            Unsupported = 0,
            Harmony300,
            Molson,
            HarmonyLink,
            Harmony200,
            Olive,
            Harmony800,
            HarmonyOne,
            HarmonyUltimateHub,
            HarmonyTouch,
            HarmonyTouchPlus,
            HarmonyUltimate,
            HarmonySmartControl,
            Sprite, // Base remote with Touch
            HarmonyTouchAndHub,
            HarmonyTouchAndSmartControl,
            HarmonyKeyboardControl,
            HarmonyUltimateOne,
            HarmonyUltimateOneAndHub,
            HarmonyUltimateOneAndSmartControl,
            HarmonyUltimateAndSmartControl,
            Harmony350,
            HarmonyUltimateHome,
            HarmonyHomeControl,
            HarmonyHomeHub,
            HarmonyUltimateOneAndHubAndKeyBoard,
            HarmonyUltimateOneAndSmartControlAndKeyBoard,
            HarmonyTouchAndHubAndKeyBoard,
            HarmonyTouchAndSmartControlAndKeyBoard,
            HarmonyUltimateAndSmartControlAndKeyBoard,
            HarmonyUltimateAndKeyBoard,
            HarmonySmartControlAndKeyBoard,
            HarmonyUltimateHubAndKeyBoard,
            HarmonyElitePlus,
            HarmonyElite,
            DEFAULT,
            Revue,
            H650,
            H659,
            H1500,
            H850,
            H900,
            H48x,
            H52x,
            H46x,
            H29x,
            H8x,
            HarmonyWithTeachIR,
            Harmony650,
            Harmony550,
            Harmony300i,
            Harmony350i,
            Harmony700,
            Harmony900,
            Harmony950,
            Harmony665,
            Harmony525,
            Harmony360,
            Harmony900SoftKey,
            Harmony885,
            Harmony1100,
            Harmony915E,
            Ultimate,
            Ultimate2,
            Defy,
            Contour2,
            RF34,
            KY1000,
            Link101General,
            Link103General,
            Link300General,
            Link300RemoteCustom1,
            Link300RemoteCustom2,
            Link600,
            Link600RemoteCustom1,
            Ravenswood,
            Classic,
            Gin,
            RAVENSWOOD,
            OPUS,
            Enchilada,
            GIN,
            Ultra,
            UltraWifi,
            DietLorvivelLED,
            LorvivelLED,
            Harmony,
            TV,
            Projector,
            Receiver,
            Tablet,
            Settop,
            Phone,
            BluRay,
            // No product family known yet: the same as Unsupported.
            None = Unsupported,
            // The dashboard's names of the seven-inch touch families (Elite Plus and Elite overlays).
            ULTIMATE_ONE = HarmonyElitePlus,
            ULTIMATE_ONE_PLUS = HarmonyElite,
            // The simple set (a remote sold with its own devices), after the last numbered family.
            Simpleset = BluRay + 1,
            // The families whose soft button lists take their own styles (button mapping).
            Grid,
            Maestro,
            Colorado,
            WA3,
            IK5_EU,
            IK7_NA
        }

        public enum ActiveRemoteMode
        {
            Controller,
            ControllerWithExtender,
            Extender,
            Hub,
            Surface,
            CalbeliaIr,
            UniversalIr
        }

        /// <summary>
        /// Builds a new list on every call, so one caller can change its copy without affecting
        /// others. The thirteen entries mix combination ids such as "97.100" with single ids such
        /// as "99" and "97". Contains matches whole strings, so "97.100" is valid but "97.100.101"
        /// is not.
        /// </summary>
        public static List<string> ValidCombo()
        {
            List<string> validCombo = new List<string>();
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYTOUCH);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYULTIMATE);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYSMARTCONTROL);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYULTIMATEONE);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYKEYBOARDCONTROL);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYHOMECONTROL);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYULTIMATEHOME);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYHOMECONTROLWHITE);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYULTIMATEHOMEWHITE);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYELITE);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYELITEPLUS);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYHOMEHUB);
            validCombo.Add(RemoteInfoConstants.SKIN_HARMONYULTIMATEHUB);
            return validCombo;
        }

        /// <summary>
        /// None is 0 and NotSet is 24, so they are different values, and a default-initialized
        /// field holds None, not NotSet.
        /// </summary>
        public enum UpgradeFlowMode
        {
            None,
            AddKeyboardMode,
            AddHomeHubExtenderMode,
            AddHubMode,
            AddRemoteFromJRFTypeAccountMode,
            AddRemoteFromSpriteTypeAccountMode,
            UpgradeCompleteAndTaxiingMode,
            BuyFullPriceDevice,
            FreeDevice,
            Regular,
            RxAssistedReset,
            SwitchRemoteSameAccount,
            RemoteWithHubUpgrade,
            WithoutHubUpgrade,
            ToBeUpgradedFrom350Team,
            SwitchRemote,
            IncFirmwareUpgradeMode,
            BrokenRemoteUpgradeMode,
            HubUpgradeMode,
            ForceFirmwareUpgrade,
            AddHubFlow,
            STANDALONE_HUB,
            STANDALONE_FIRMWARE_REMOTE,
            MOOSEHEAD_CONFIGURED_FIRMWARE_REMOTE,
            NotSet,
            pairRemote,
            sync
        }

        /// <summary>
        /// Versions are kept as text, so comparing them needs parsing, for instance with
        /// System.Version. An ordinal string comparison would put "3.0.12" before "3.0.9".
        /// </summary>
        public const string HTOUCH_FIRMWARE_MP_VERSION = "1.1";

        public const string HUB_FIRMWARE_MP_VERSION = "3.0.12";

        /// <summary>
        /// Values run 0 through 9 in declaration order. A default-initialized field holds
        /// NoFirmwareUpdateAvailable.
        /// </summary>
        public enum HubFirmwareUpgradeState
        {
            NoFirmwareUpdateAvailable,
            FirmwareUpdateAvailable,
            FirmwareDownloading,
            FirmwareReadyToInstall,
            FirmwareInstalling,
            PreparingPlugInInstall,
            FirmwareDownloadInprogress,
            FirmwareDownloadStarted,
            FirmwareFlashInprogress,
            FirmwareFlashStarted
        }

        #region Directly Connect Related Constants

        /// <summary>
        /// Case is mixed: Philips, Nest and Hue are lower case and the rest are capitalized.
        /// IsHarmonySupportedIPDevice lowers both sides, but any other direct comparison with these
        /// constants is case-sensitive.
        /// </summary>
        public const string Sonos = "Sonos";
        public const string HEOS = "HEOS";
        public const string HEOSManufacturer = "Denon";
        public const string Roku = "Roku";
        public const string SonosPlayer = "Sonos Player";
        public const string RokuStreamingPlayer = "Roku Streaming Player";
        public const string Player = "Player";
        public const string Philips = "philips";
        public const string Nest = "nest";
        public const string Hue = "hue";
        public const string RokuPlayer = "RokuPlayer";
        public const string RokuStreamingStick = "Streaming Stick";
        public const string NexusPlayer = "Nexus Player";
    
        public const string DishHopper = "Hopper";
        public const string DishJoey = "Joey";
        public const string DishNetwork = "Dish Network";
        public const string HopperDeviceClass = "HopperDVR";
        public const string JoeyDeviceClass = "JoeyDVR";

        #endregion

        #region Last Stand Convert/Uncovert Methods

        /// <summary>
        /// Converts a product identifier (skin id string) to its display name
        /// </summary>
        /// <param name="productIdentifier"></param>
        /// <returns></returns>
        public static string LastStand_ProductIdentifierToProductDisplayName(string productIdentifier)
        {
            // A string switch compares exact text, so any id not listed, including null or a case
            // variant, falls to "Harmony remote". A remote's own skin and its hub combination give
            // the same name: "105" and "105.106" both give "Harmony Ultimate Home".
            switch (productIdentifier)
            {
                case SKIN_HARMONYTOUCH:
                    return "Harmony Touch";
                case SKIN_HARMONYULTIMATE:
                    return "Harmony Ultimate";
                case SKIN_HARMONYULTIMATEONE:
                    return "Harmony Ultimate One";
                case SKIN_HARMONYSMARTCONTROL:
                    return "Harmony Smart Control";
                case SKIN_HARMONYULTIMATEHUB:
                    return "Harmony Ultimate Hub";
                case SKIN_HARMONYKEYBOARDCONTROL:
                    return "Harmony Smart Keyboard";
                case SKIN_HARMONYHOMECONTROL:
                case SKIN_HARMONYHOMECONTROLWHITE:
                    return "Harmony Companion / Home Control";
                case SKIN_HARMONYHOMEHUB:
                    return "Harmony Hub / Home Hub ";
                case SKIN_HARMONYULTIMATEHOMEREMOTE:
                case SKIN_HARMONYULTIMATEHOMEREMOTEWHITE:
                case SKIN_HARMONYULTIMATEHOME:
                case SKIN_HARMONYULTIMATEHOMEWHITE:
                    return "Harmony Ultimate Home";
                case SKIN_HARMONYELITEPLUSREMOTE:
                case SKIN_HARMONYELITEPLUS:
                    return "Harmony Elite";
                case SKIN_HARMONYELITE:
                    return "Harmony 950";
                case SKIN_HARMONYPRO2400REMOTE:
                case SKIN_HARMONYPRO2400HUB:
                case SKIN_HARMONYPRO2400:
                    return "Harmony Pro 2400";
                default:
                    return "Harmony remote";
            }
        }

        #endregion //Last Stand Convert/Uncovert Methods

        /// <summary>
        /// Checks for an exact match between the lowered input and the lowered names Sonos, Roku
        /// and Dish Network. "ROKU" returns true, while "Sonos Player" and "Roku Streaming Player"
        /// return false. A null deviceName throws NullReferenceException at ToLower, and ToLower
        /// follows the current culture.
        /// </summary>
        public static bool IsHarmonySupportedIPDevice(string deviceName)
        {
            // Rebuilt before every lookup, so the result never depends on what was left in the
            // public field.
            IP_CAPABLE_DEVICES = new List<string>();
            IP_CAPABLE_DEVICES.Add(Sonos.ToLower());
            IP_CAPABLE_DEVICES.Add(Roku.ToLower());
            IP_CAPABLE_DEVICES.Add(DishNetwork.ToLower());

            return IP_CAPABLE_DEVICES.Contains(deviceName.ToLower());
        }

        // 0 is Global, 1 is AMR, 2 is ROW
        public const int Global = 0;
        public const int AMR = 1;
        public const int ROW = 2;
    }
}
