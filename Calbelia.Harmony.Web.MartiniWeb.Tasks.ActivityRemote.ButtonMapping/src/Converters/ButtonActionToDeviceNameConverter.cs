/*
 * Turns a bound button action into the label for its device. Only a command action whose device id
 * resolves to a device on the account in GlobalState shows that device's name. Sequences, other
 * action types, null input, a missing id or an unknown device all show the resource's
 * unmapped-function text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;

using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.HardButtonsView;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    public class ButtonActionToDeviceNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var deviceName = Res.UnmappedFunctionText;

            var abstractButtonAction = value as AbstractButtonAction;
            if (abstractButtonAction != null)
            {
                if (abstractButtonAction is ButtonCommandAction)
                {
                    var deviceId = (abstractButtonAction as ButtonCommandAction).DeviceId;
                    if (deviceId != null)
                    {
                        // The id's value is cast to long for the account lookup.
                        var deviceObj = GlobalState.Account.GetDeviceById((long)deviceId.Value);
                        if (deviceObj != null)
                        {
                            deviceName = deviceObj.Name;
                        }
                    }
                }
            }
            return deviceName;
        }

        /// <summary>
        /// Display only; a binding that writes back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
