/*
 * Translates a device type keyword into localized display text from the ZScanView resources,
 * matching the keyword without regard to case.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class ZDeviceTypeToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value becomes an empty string, which falls to the default branch and yields
            // the Unknown text instead of throwing.
            value = value ?? string.Empty;
            string returnValue = string.Empty;
            // Lower-casing lets "Lamp" and "LAMP" both hit the "lamp" case; ToLower here follows
            // the current culture.
            switch (value.ToString().ToLower())
            {
                case "plug":
                    returnValue = Resources.ZScanView.DeviceTypeTextPlug;
                    break;
                case "lamp":
                    returnValue = Resources.ZScanView.DeviceTypeTextLamp;
                    break;
                case "lock":
                    returnValue = Resources.ZScanView.DeviceTypeTextLock;
                    break;
                // Five keywords share the sensor text, so "multi" and "bsensor" both display as a
                // sensor.
                case "asensor":
                case "bsensor":
                case "nsensor":
                case "multi":
                case "sensor":
                    returnValue = Resources.ZScanView.DeviceTypeTextSensor;
                    break;
                case "thermostat":
                    returnValue = Resources.ZScanView.DeviceTypeTextThermostat;
                    break;
                default:
                    returnValue = Resources.ZScanView.DeviceTypeTextUnknown;
                    break;
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
