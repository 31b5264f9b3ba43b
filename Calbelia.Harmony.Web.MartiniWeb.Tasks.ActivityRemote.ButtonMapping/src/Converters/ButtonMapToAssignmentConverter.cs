/*
 * Builds the text shown for a button's assignment from a two-value binding. A sequence shows its
 * name and a command shows its command name. A command without a name falls back to
 * DetermineCommandName, which looks up the device's language command by function id. HID commands
 * lose their "HID_" prefix on both paths, and anything not resolved shows the unmapped-function
 * text.
 */
using System;
using System.Globalization;
using System.Linq;

using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;


using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.HardButtonsView;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{

    public class ButtonMapToAssignmentConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            string convertString = null;

            // Both values must be present, and with fewer or more than two values the unmapped
            // text is returned. The second value is only checked for null and plays no other part
            // in the result.
            if (value != null &&
                value.Length == 2 &&
                value[0] != null &&
                value[1] != null)
            {
                // A first value that is not an AbstractButtonAction becomes null here, so neither
                // branch below matches and the unmapped text is returned.
                var abstractButtonAction = value[0] as AbstractButtonAction;

                convertString = Res.UnmappedFunctionText;

                if (abstractButtonAction is ButtonCommandAction)
                {

                    var buttonCommand = abstractButtonAction as ButtonCommandAction;

                    // A name on the action takes precedence over its function id.
                    if (!string.IsNullOrEmpty(buttonCommand.CommandName))
                    {
                        TransportType transportType = TransportTypeResolver.DetermineCommandTransportType(buttonCommand.CommandName, buttonCommand.DeviceId);

                        // The prefix is stripped only when both conditions hold. A HID command
                        // named "HID_VolumeUp" shows "VolumeUp", but a non-HID command with that
                        // name keeps it in full.
                        if (transportType.Equals(TransportType.TRANSPORT_TYPE_HID) && buttonCommand.CommandName.StartsWith("HID_"))
                        {
                            convertString = buttonCommand.CommandName.Substring("HID_".Length);
                        }
                        else
                        {
                            convertString = buttonCommand.CommandName;
                        }
                    }
                    else if (buttonCommand.FunctionId != null && buttonCommand.DeviceId != null)
                    {
                        convertString = DetermineCommandName(buttonCommand.FunctionId, buttonCommand.DeviceId);
                    }
                }
                else if (abstractButtonAction is ButtonSequenceAction)
                {
                    // Returns the sequence name as it is, bypassing the unmapped default.
                    return (abstractButtonAction as ButtonSequenceAction).SequenceName;
                }
                return convertString;
            }
            else
            {
                return Res.UnmappedFunctionText;
            }
        }

        /// <summary>
        /// Takes the first language command on the device whose function id matches, and applies
        /// the same HID prefix rule. Returns the unmapped text when the device has no language
        /// commands, none match, or the device id does not resolve to a device on the account.
        /// </summary>
        private string DetermineCommandName(FunctionId functionId, DeviceId deviceId)
        {
            string returnString = Res.UnmappedFunctionText;

            var device = GlobalState.Account.GetDeviceById((long)deviceId.Value);
            if (device != null && device.LanguageCommands != null && device.LanguageCommands.Count > 0)
            {
                // Matches on FunctionId.Equals; when several commands match, the first in list
                // order is used.
                var language = device.LanguageCommands.Where(lcmd => lcmd.FunctionId.Equals(functionId)).FirstOrDefault();
                if (language != null)
                {
                    if (language.TransportType.Equals(TransportType.TRANSPORT_TYPE_HID) && language.Name.StartsWith("HID_"))
                    {
                        returnString = language.Name.Substring("HID_".Length);
                    }
                    else
                    {
                        returnString = language.Name;
                    }
                }
            }
            return returnString;
        }

        /// <summary>
        /// One-way only; a two-way binding throws here.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
