/*
 * Multi-value WPF converter that builds an input label for a device from its activity roles.
 * values[0] must be the Device and values[1] a List of AbstractActivityRole; any other type makes
 * the cast throw. It takes the selected input of the chosen role, adds a channel suffix when the
 * device treats that input as a tuner, and wraps the result in one of two localized formats.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.Library.Models.Resources;

namespace Calbelia.Harmony.Web.Library.Models.Activity.Converters
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class DeviceRolesToDeviceInputConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values, or a null device or role list, gives an empty string.
            if (values != null && values.Length > 1 && values[0] != null && values[1] != null)
            {
                var dv = (Device)values[0];

                var activityRoles = (List<AbstractActivityRole>)values[1];
                AbstractActivityRole selectedActivityRole = null;

                // A ControlsAppActivityRole with a selected input is preferred; otherwise the
                // first role with any selected input is used, and with none the result is empty.
                if (activityRoles != null && activityRoles.Count > 0)
                {
                    // get the ControlAppActivityRole having selected input value first.
                    // if there is not present check any activity role having selected input
                    selectedActivityRole = activityRoles.FirstOrDefault(r => r.SelectedInput != null && r is ControlsAppActivityRole);
                    if (selectedActivityRole == null)
                        selectedActivityRole = activityRoles.FirstOrDefault(r => r.SelectedInput != null);
                }

                if (selectedActivityRole == null)
                    return string.Empty;

                ActivityInputState inputState = selectedActivityRole.SelectedInput;
                string inputText = inputState.Name;
                // Tuner inputs get a channel suffix. A ChannelNumber equal to DefaultChannelNumber
                // adds the default-channel suffix and that number; any other number adds the
                // select-channel suffix, a space and the number; an empty number adds the
                // last-channel suffix.
                if (UserInput.IsTunerInput(inputText, dv))
                {
                    if (!string.IsNullOrEmpty(inputState.ChannelNumber))
                    {
                        if (inputState.ChannelNumber.CompareTo(InputRelatedStrings.DefaultChannelNumber) == 0)
                        {
                            inputText = inputText + InputRelatedStrings.TunerInput_DefaultChannelSuffix + InputRelatedStrings.DefaultChannelNumber;
                        }
                        else
                        {
                            inputText = inputText + InputRelatedStrings.TunerInput_SelectChannelSuffix + " " + inputState.ChannelNumber;
                        }
                    }
                    else
                    {
                        inputText += InputRelatedStrings.TunerInput_LastChannelSuffix;
                    }
                }

                // An input with an empty name, and no tuner suffix added, is shown as the
                // no-input-selected text.
                if (string.IsNullOrEmpty(inputText))
                    inputText = InputRelatedStrings.NoInputSelectedText;

                // The binding parameter "CustomFormat", matched exactly, selects Input_CustomText;
                // any other or no parameter uses the Input format.
                if (parameter != null && parameter.ToString() != null && parameter.ToString().Equals("CustomFormat"))
                {
                    return string.Format(InputRelatedStrings.Input_CustomText, inputText);
                }
                else
                    return string.Format(InputRelatedStrings.Input, inputText);
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
