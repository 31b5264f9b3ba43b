/*
 * One-way binding converter that turns a web device into option text for the model-typo view,
 * using formatted resource strings.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class WebDeviceToModelTypoOptionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                Calbelia.Harmony.Web.Data.Web.Device device = (Calbelia.Harmony.Web.Data.Web.Device)value;

                // With DefaultPublicId -1, the DoNotMatchOption text is shown when both model
                // number and manufacturer are empty, and the ExactlyOptionFormat text is shown
                // when either one is present. Any other id gives the suggested-device text. A
                // non-Device value makes the cast throw InvalidCastException.
                if (device.DefaultPublicId == -1)
                {
                    if (string.IsNullOrEmpty(device.ModelNumber) && string.IsNullOrEmpty(device.Manufacturer))
                        return Tasks_Device_AddDevice_ModelTypoView.DoNotMatchOption;
                    else
                        return Tasks_Device_AddDevice_ModelTypoView.ExactlyOptionFormat(device.Manufacturer, device.ModelNumber);
                }
                else
                {
                    return Tasks_Device_AddDevice_ModelTypoView.SuggestedDeviceOptionFormat(device.Manufacturer, device.ModelNumber);
                }
            }
            return "Bugs in WebDeviceToModelTypoOptionConverter";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
