/*
 * One-way binding converter that shows the device model of a public search match and gives an
 * empty string for null; converting back throws NotImplementedException.
 */
using Calbelia.Harmony.Web.Data.Web;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class PublicMatchToTextConverter  : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if ( value != null)
			{
				return (value as PublicDeviceSearchMatch).DeviceModel;
			}
			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
    }
}
