/*
 * Turns a device type name, a HID flag and a device id from a multi-binding into an icon file
 * name. Convert first resolves the device from GlobalState.Devices by id, falling back to a match
 * on the id's Value, so that some type cases can refine the icon from the device's brand or model.
 * A switch on the type name then picks a base name, and a final step appends "_HID",
 * "_PartiallySupported" or nothing, plus ".png". Besides the device list, the result depends on
 * product and hub capability flags read from GlobalState, so the same inputs can give different
 * names on different products.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.Data;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// Multi-binding converter that returns a device icon file name. It expects values[0] to be the
    /// HID flag, values[1] the device type name and values[2] the DeviceId. The result is a bare
    /// file name, not a path.
    /// </summary>
    public class WebDeviceToDeviceHidImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Set by Ninject property injection. Convert also reassigns it from TaskServiceLocator on
        /// every call.
        /// </summary>
        [Ninject.Core.Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Needs at least three values: a shorter array throws IndexOutOfRangeException, and a null
        /// values[0] throws on ToString. A null values[1] returns an empty string, but only after
        /// the device lookup below has already run.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Compared case-insensitively with "hid" further down to pick the "_HID" variant of
            // the icon.
            var isHid = values[0].ToString();
            // A direct cast rather than "as", so a values[2] of any other type throws
            // InvalidCastException instead of yielding no device.
            var id = (DeviceId) values[2];
            var device = GlobalState.Devices.Where(a => a.Id == id).FirstOrDefault();
            // If nothing matches the id itself, match on the numeric Value instead, so a different
            // id object with the same Value still finds the device.
            if (device == null && id != null)
            {
                device = GlobalState.Devices.Where(a => a.Id != null && a.Id.Value == id.Value).FirstOrDefault();
            }
            // With no device type there is no icon, and an empty string is returned.
            if (values[1] != null)
            {
                // The switch below matches this string exactly and case-sensitively, so a type
                // name such as "television" in lower case does not hit the "Television" case and
                // falls to the default case.
                var deviceType = values[1].ToString();
                // Format for the final name. It becomes "{0}_HID.png" for HID devices.
                var imageName = "{0}.png";
                var fileName = "";

                switch (deviceType)
                {
                    case "Amplifier":
                        // The receiver icon is only the fallback; it is replaced when a device was
                        // resolved and is recognized as Sonos or HEOS. IsControllableSonos is
                        // asked only after IsSonos succeeds and the product supports grouping,
                        // e.g. a controllable Sonos on such a product gives
                        // "DeviceIcon_ParentSonos", and on a product without grouping
                        // "DeviceIcon_Sonos".
                        fileName = "DeviceIcon_03_Receiver";
                        // Sonos is checked before HEOS. The parent icon is used only when the
                        // product supports Sonos grouping and the device is controllable.
                        if (device != null && GlobalState.IsSonos(device))
                        {
                            fileName = "DeviceIcon_Sonos";
                            if (GlobalState.ProductSupportsSonosGrouping && GlobalState.IsControllableSonos(device))
                            {
                                fileName = "DeviceIcon_ParentSonos";
                            }
                        }
                        else if (device != null && GlobalState.IsHEOSDevice(device))
                        {
                            fileName = "DeviceIcon_HEOS";
                            // Unlike the Sonos branch, the parent HEOS icon depends only on the
                            // product flag, not on whether the device itself is controllable.
                            if (GlobalState.ProductSupportsHEOS)
                            {
                                fileName = "DeviceIcon_ParentHEOS";
                            }
                        }
                        break;
                    case "AudioVideoSwitch":
                        fileName = "DeviceIcon_10_ProcessorSwitch";
                        break;
                    case "CableBox":
                        fileName = "DeviceIcon_02_CableBox";
                        break;
                    case "CDJukebox":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "CDPlayer":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "ClimateControl":
                        fileName = "DeviceIcon_98_ClimateControl";
                        break;
                    case "Computer":
                        fileName = "DeviceIcon_17_Tower";
                        break;
                    case "DAT":
                        fileName = "DeviceIcon_99_DAT";
                        break;
                    case "DigitalMusicServer":
                        // Same Sonos and HEOS overrides as the Amplifier case, in the same order,
                        // but with the tower icon as the fallback.
                        fileName = "DeviceIcon_17_Tower";
                        if (device != null && GlobalState.IsSonos(device))
                        {
                            fileName = "DeviceIcon_Sonos";
                            if (GlobalState.ProductSupportsSonosGrouping && GlobalState.IsControllableSonos(device))
                            {
                                fileName = "DeviceIcon_ParentSonos";
                            }
                        }
                        else if (device != null && GlobalState.IsHEOSDevice(device))
                        {
                            fileName = "DeviceIcon_HEOS";
                            if (GlobalState.ProductSupportsHEOS)
                            {
                                fileName = "DeviceIcon_ParentHEOS";
                            }
                        }
                        break;
                    case "DigitalSetTopBox":
                        fileName = "DeviceIcon_02_CableBox";
                        break;
                    case "DVD":
                        fileName = "DeviceIcon_04_DiscPlayerLight";
                        break;
                    case "DVDRecorder":
                        fileName = "DeviceIcon_04_DiscPlayerLight";
                        break;
                    case "DVDVCR":
                        fileName = "DeviceIcon_20_DvdVcrCombo";
                        break;
                    case "DVDRVCR":
                        fileName = "DeviceIcon_20_DvdVcrCombo";
                        break;
                    case "GameConsole":
                        fileName = "DeviceIcon_07_GameConsole";
                        break;
                    case "GameConsoleWithDvd":
                        fileName = "DeviceIcon_07_GameConsole";
                        // Only a resolved device can get a brand icon here; with no device the
                        // generic console icon stays.
                        if (device != null)
                        {
                            // Manufacturer and model are joined with one space and compared
                            // without regard to case. The Shield check runs last, so it wins if
                            // several match.
                            var deviceString = device.Manufacturer + " " + device.ModelNumber;
                            var ps4String = "Sony Playstation 4";
                            var xboxOneString = "Microsoft XBox One";
                            // A null Manufacturer or ModelNumber concatenates as an empty string,
                            // so building deviceString cannot throw. Example: Manufacturer "Sony"
                            // and model "PLAYSTATION 4" give "Sony PLAYSTATION 4", which equals
                            // the PS4 string after both sides go through ToUpper.
                            if (deviceString.ToUpper() == ps4String.ToUpper())
                            {
                                fileName = "DeviceIcon_PS4";
                            }
                            if (deviceString.ToUpper() == xboxOneString.ToUpper())
                            {
                                fileName = "DeviceIcon_Xboxone";
                            }
                            if (GlobalState.IsShieldTV(device))
                            {
                                fileName = "DeviceIcon_Shield";
                            }
                        }
                        break;
                    case "Laptop":
                        fileName = "DeviceIcon_08_Computer";
                        break;
                    case "LaserdiscPlayer":
                        fileName = "DeviceIcon_04_DiscPlayerLight";
                        break;
                    case "MediaCenterPC":
                        fileName = "DeviceIcon_17_Tower";
                        break;
                    case "MiniSystemCDRadioCassette":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "MiniSystemDvdCDRadio":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "MiniSystemDvdVcrRadio":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "MinidiscPlayer":
                        fileName = "DeviceIcon_06_MiniSystem";
                        break;
                    case "Monitor":
                        fileName = "DeviceIcon_01_TV";
                        break;
                    case "Projector":
                        fileName = "DeviceIcon_16_Projector";
                        break;
                    case "PVR":
                        fileName = "DeviceIcon_02_CableBox";
                        // Dish Hopper and Joey devices share one icon; every other PVR keeps the
                        // cable box icon.
                        if (GlobalState.IsDishJoey(device) || GlobalState.IsDishHopper(device))
                        {
                            fileName = "DeviceIcon_HopperOrJoey";
                        }
                        break;
                    case "RadioTuner":
                        fileName = "DeviceIcon_03_Receiver";
                        break;
                    case "Revue":
                        fileName = "DeviceIcon_14_Revue";
                        break;
                    case "Satellite":
                        fileName = "DeviceIcon_02_CableBox";
                        break;
                    case "StereoReceiver":
                        fileName = "DeviceIcon_03_Receiver";
                        break;
                    case "TapeDeck":
                        fileName = "DeviceIcon_18_TapeDeck";
                        break;
                    case "Television":
                        fileName = "DeviceIcon_01_TV";
                        break;
                    case "TVDVD":
                        fileName = "DeviceIcon_01_TV";
                        break;
                    case "TVDVDVCR":
                        fileName = "DeviceIcon_01_TV";
                        break;
                    case "TVHDD":
                        fileName = "DeviceIcon_01_TV";
                        break;
                    case "TVVCR":
                        fileName = "DeviceIcon_19_TvVcrCombo";
                        break;
                    case "VCR":
                        fileName = "DeviceIcon_15_VCR";
                        break;
                    case "ZWave":
                        fileName = "DeviceIcon_09_HomeAutomation";
                        break;
                    case "TVCamera":
                        fileName = "DeviceIcon_100_TVCamera";
                        break;
                    case "AppleTV":
                        fileName = "DeviceIcon_101_AppleTV";
                        break;
                    case "Roku":
                        fileName = "DeviceIcon_101_Roku";
                        // This is an exact, case-sensitive match on the model number.
                        if (device != null && device.ModelNumber.Equals("Streaming Stick"))
                        {
                            fileName = "DeviceIcon_RokuStick";
                        }
                        break;
                    case "AutomationGateway":
                        fileName = "DeviceIcon_102_PhilipsHue";
                        break;
                    case "Thermostat":
                        fileName = "DeviceIcon_Thermostat";
                        break;
                    case "Nest":
                        fileName = "DeviceIcon_Nest";
                        break;
                    case "Lutron":
                        fileName = "DeviceIcon_Lutron";
                        break;
                    case "Lifx":
                        fileName = "DeviceIcon_Lifx";
                        break;
                    case "WeMo":
                        fileName = "DeviceIcon_WeMo";
                        break;
                    case "August":
                        fileName = "DeviceIcon_August";
                        break;
                    case "Insteon":
                        fileName = "DeviceIcon_Insteon";
                        break;
                    case "Qivicon":
                        fileName = "DeviceIcon_Qivicon";
                        break;
                    case "Ecobee":
                        fileName = "DeviceIcon_Ecobee";
                        break;
                    case "SmartThings":
                        fileName = "DeviceIcon_SmartThings";
                        break;
                    case "Honeywell":
                        fileName = "DeviceIcon_Honeywell";
                        break;
                    case "Peq":
                        fileName = "DeviceIcon_Peq";
                        break;
                    case "Rheem":
                        fileName = "DeviceIcon_WaterHeater";
                        break;
                    case "HunterDouglas":
                        fileName = "DeviceIcon_HunterDouglas";
                        break;
                    case "MediaPlayer":
                        // Fire TV Stick is matched as a substring of the model and is checked
                        // before Nexus Player.
                        if (device != null && device.ModelNumber != null 
                            && device.ModelNumber.Contains("Fire TV Stick"))
                        {
                            fileName = "DeviceIcon_FireTVStick";
                        }
                        else if (device != null && GlobalState.IsDeviceNexusPlayer(device))
                        {
                            fileName = "DeviceIcon_NexusPlayer";                            
                        }
                        else
                        {
                            fileName = "DeviceIcon_MediaPlayer";                            
                        }
                        break;
                    case "LightController":
                    case "AirConditioner":
                    case "Fan":
                    case "Blinds":
                    case "Controller":
                    case "DoorLock":
                    case "Camera":
                    case "ProjectorScreen":
                    case "TVStand":
                    case "Sensor":
                    case "Plug":
                    case "Lock":
                    case "Lamp":
                    case "Dimmer":
                    case "SmokeDetector":
                    case "HomeAppliance":
                        // The icon name is built from the type name, e.g. "Lamp" gives
                        // "DeviceIcon_Lamp". Dimmer and SmokeDetector instead share the
                        // HomeAppliance icon.
                        fileName = "DeviceIcon_" + deviceType;
                        if (deviceType == "Dimmer" || deviceType == "SmokeDetector")
                        {
                            fileName = "DeviceIcon_HomeAppliance";
                        }                      
                        break;
                    case "Unknown":
                        // "Unknown" and "Default" both give the numbered default icon, a different
                        // name from the lowercase "default" that unlisted types get.
                        fileName = "DeviceIcon_97_Default";
                        break;
                    case "Default":
                        fileName = "DeviceIcon_97_Default";
                        break;
                    default:
                        // Any type not listed falls back to "default", which then gets the same
                        // suffix handling as other names.
                        fileName = "default";
                        break;
                }

                if (String.IsNullOrEmpty(fileName))
                {
                    fileName = "default.png";
                }
                else
                {
                    ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
                    // Kept separate from device above: for a positive id it repeats only the
                    // direct Id match, with no fallback on Value, so a device found earlier only
                    // through its Value reaches the plain-name branch and gets no partial-support
                    // check. For a null, zero or negative id it searches HomeAutomationDevices by
                    // Icon name instead, e.g. type "Lamp" with id 0 takes the first home
                    // automation entry whose Icon is "Lamp".
                    Device deviceToReturn = null;
                    // A positive id selects an account device. Otherwise the home automation
                    // device whose Icon name equals the device type is used.
                    if (id != null && (long)id.Value > 0)
                        deviceToReturn = GlobalState.Devices.Where(a => a.Id == id).FirstOrDefault();
                    else
                        deviceToReturn = GlobalState.HomeAutomationDevices.Where(a => a.Icon.ToString() == deviceType).FirstOrDefault();

                    // HID takes priority: the partial-support suffix is never applied to HID
                    // icons. Example: "Television" gives "DeviceIcon_01_TV_HID.png".
                    if (isHid.ToLower().Equals("hid"))
                    {
                        // Any casing of "hid" selects this branch, such as "HID" or "Hid", because
                        // both sides are lowered first. A values[0] of boolean true gives "True",
                        // which does not match and leads to the FAQ or plain-name branches.
                        imageName = "{0}_HID.png";
                        fileName = String.Format(imageName, fileName); 
                    }
                    else if (deviceToReturn != null && !String.IsNullOrEmpty(deviceToReturn.FaqContent))
                    {
                        // A pairing device is partially supported when the hub lacks coded IR
                        // pairing.
                        if(GlobalState.IsHCPairingDevice(deviceToReturn) && !GlobalState.IsHCCapabilitySupported(SupportedCapability.HCIRPairingCoded, false))
                        {
                            // First rule: any pairing device on a hub without coded IR pairing is
                            // partial, e.g. "DeviceIcon_Lamp" becomes
                            // "DeviceIcon_Lamp_PartiallySupported.png". The extension is added
                            // here, so the final ".png" check leaves this name as it is.
                            fileName = string.Format("{0}_{1}.png", fileName, "PartiallySupported");
                        }
                        else if (GlobalState.IsHCPairingDevice(deviceToReturn) && GlobalState.Product.HasCapability(SupportedCapability.False_CoreProcessor, false))
                        {
                            // Reached only by pairing devices whose hub has coded IR pairing. With
                            // the False_CoreProcessor capability, home-control products keep the
                            // plain icon and other products get the suffix; without that
                            // capability the device falls through to the third rule.
                            if (!GlobalState.IsHomeControlProduct)
                            {
                                fileName = string.Format("{0}_{1}.png", fileName, "PartiallySupported");
                            }

                        }
                        else if (!GlobalState.IsHCOpenAuthDevice(deviceToReturn) && 
                            (!GlobalState.IsHCPairingDevice(deviceToReturn) || 
                            (!GlobalState.IsHomeControlProduct || 
                            !GlobalState.ProductSupportsHomeAutomation)))
                        {
                            // Third rule: a device that is not open-auth is partial when it is not
                            // a pairing device, or when the product is not a home-control product
                            // or lacks home automation support. For example, a non-pairing,
                            // non-open-auth lamp with FAQ content gives
                            // "DeviceIcon_Lamp_PartiallySupported.png" on any product. Open-auth
                            // devices reaching this point keep the bare name, and the final check
                            // turns it into "DeviceIcon_Lamp.png".
                            fileName = string.Format("{0}_{1}.png", fileName, "PartiallySupported");
                        }
                    }
                    else
                    { 
                        // Devices with no FAQ content, or none resolved, always get the plain name
                        // with no partial-support check, e.g. a cable box gives
                        // "DeviceIcon_02_CableBox.png".
                        fileName = String.Format(imageName, fileName);                      
                    }
                }

                // An FAQ device that met no partial-support condition still has a bare name here,
                // and this adds ".png". imageName is still "{0}.png" on this path, because the HID
                // branch already added its extension.
                if (!(fileName.Contains(".png")))
                {
                    fileName = String.Format(imageName, fileName);
                }
                return fileName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Conversion is one-way only. A two-way binding through this converter throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
