/*
 * Maps a device type name to the file name of its icon image by matching the value's string form
 * against a fixed table and appending ".png". A null value gives an empty string, and any name not
 * in the table gives "default.png". The converter works one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class DeviceTypeToDeviceIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a null value skips the lookup; any other object is compared through its
            // ToString result.
            if (value != null)
            {
                string deviceType = value.ToString();
                string formatString = "{0}.png";
                string deviceIconName = "";
                // Matching is exact and case-sensitive, so "smarttv" misses the "SmartTV" case and
                // falls to the default branch. Several keys share one icon name: two keys fall
                // through to a shared case, and two others map separately to the same
                // processor-switch icon.
                switch (deviceType)
                {
                    // For example, "GameConsoleWithDvd" sets "DeviceIcon_07_GameConsole", which
                    // the formatting step turns into "DeviceIcon_07_GameConsole.png".
                    case "GameConsoleWithDvd":
                        deviceIconName = "DeviceIcon_07_GameConsole";
                        break;
                    case "Hue":
                        deviceIconName = "DeviceIcon_102_PhilipsHue";
                        break;
                    case "Chromecast":
                        deviceIconName = "DeviceIcon_10_ProcessorSwitch";
                        break;
                    case "RokuPlayer":
                        deviceIconName = "DeviceIcon_101_Roku";
                        break;
                    case "SmartTV":
                        deviceIconName = "DeviceIcon_01_TV";
                        break;
                    case "AVDevice":
                        deviceIconName = "DeviceIcon_10_ProcessorSwitch";
                        break;
                    case "SonosPlayer":
                        deviceIconName = "DeviceIcon_Sonos";
                        break;
                    case "StreamingStick":
                        deviceIconName = "DeviceIcon_RokuStick";
                        break;
                    case "Lifx":
                        deviceIconName = "DeviceIcon_Lifx";
                        break;
                    case "WeMo":
                        deviceIconName = "DeviceIcon_WeMo";
                        break;
                    case "LutronCaseta":
                        deviceIconName = "DeviceIcon_Lutron";
                        break;
                    case "Qivicon":
                        deviceIconName = "DeviceIcon_Qivicon";
                        break;
                    case "HunterDouglas":
                        deviceIconName = "DeviceIcon_HunterDouglas";
                        break;
                    case "FireTV":
                        deviceIconName = "DeviceIcon_MediaPlayer";
                        break;
                    case "AndroidTV-STB":
                        deviceIconName = "DeviceIcon_NexusPlayer";
                        break;
                    case "HopperDVR":
                    case "JoeyDVR":
                        deviceIconName = "DeviceIcon_HopperOrJoey";
                        break;
                    case "AppleTv":
                        deviceIconName = "DeviceIcon_101_AppleTV";
                        break;
                    case "StereoReceiver":
                        deviceIconName = "DeviceIcon_03_Receiver";
                        break;
                    case "Heos":
                        deviceIconName = "DeviceIcon_ParentHEOS";
                        break;
                    // The literal key "Default" gets its own numbered icon, which differs from the
                    // "default" name that every unmatched key receives.
                    case "Default":
                        deviceIconName = "DeviceIcon_97_Default";
                        break;
                    // Unmatched names, including an empty string, get "default", which the
                    // formatting step turns into "default.png".
                    default:
                        deviceIconName = "default";
                        break;
                }

                if (String.IsNullOrEmpty(deviceIconName))
                {
                    deviceIconName = "default.png";
                }
                else
                {
                    // Appends the extension through formatString, so "DeviceIcon_03_Receiver"
                    // becomes "DeviceIcon_03_Receiver.png".
                    deviceIconName = String.Format(formatString, deviceIconName);
                }

                return deviceIconName;
            }

            return "";
        }

        /// <summary>
        /// Conversion is one-way; writing back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
