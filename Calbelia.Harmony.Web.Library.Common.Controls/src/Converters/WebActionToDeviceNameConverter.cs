/*
 * Maps an activity or button action to display text for a data grid column. Delay actions get the
 * shared delay description. Command, channel, power, input and button command actions get the name
 * of the account device they target. Each action kind is tried in turn with a type test, and the
 * device is looked up by its ID through the global account state.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class WebActionToDeviceNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null input gives null, so the cell shows nothing.
            if (value == null)
                return null;

            if ((value is DelayActivityAction) || (value is ButtonDelayAction))
                return Library_UserControls_CommonControls_DragDropActionsDataGrid.DelayDescription;

            // If the ID is missing or matches no device, control falls through to the remaining
            // checks instead of returning.
            var commandAction = value as CommandActivityAction;
            if (commandAction != null)
            {
                if (commandAction.DeviceId != null)
                {
                    // The nullable ID is unwrapped and cast to long for the account lookup; the
                    // same steps repeat for each action kind below.
                    var device = GlobalState.Account.GetDeviceById((long)commandAction.DeviceId.Value);
                    if (device != null)
                        return device.Name;
                }
            }     
            var channelAction = value as ChannelActivityAction;
            if (channelAction != null)
            {
                if (channelAction.DeviceId != null)
                {
                    var device = GlobalState.Account.GetDeviceById((long)channelAction.DeviceId.Value);
                    if (device != null)
                        return device.Name;
                }
            }

            var powerAction = value as PowerActivityAction;
            if (powerAction != null)
            {
                if (powerAction.DeviceId != null)
                {
                    var device = GlobalState.Account.GetDeviceById((long)powerAction.DeviceId.Value);
                    if (device != null)
                        return device.Name;
                }
            }

            var inputAction = value as InputActivityAction;
            if (inputAction != null)
            {
                if (inputAction.DeviceId != null)
                {
                    var device = GlobalState.Account.GetDeviceById((long)inputAction.DeviceId.Value);
                    if (device != null)
                        return device.Name;
                }
            }

            var buttonAction = value as ButtonCommandAction;
            if (buttonAction != null)
            {
                if (buttonAction.DeviceId != null)
                {
                    var device = GlobalState.Account.GetDeviceById((long)buttonAction.DeviceId.Value);
                    if (device != null)
                        return device.Name;
                }
            }


            // Unrecognized action types, and actions whose device cannot be resolved, show no
            // name.
            return null;
        }

        /// <summary>
        /// Conversion is one-way only; binding back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
