using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.Library.Core.Controls.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    /// <summary>
    /// Visible only when a command action's resolved transport type matches the converter
    /// parameter. Collapsed for null, for non-command actions, and for a command missing its device
    /// id or name.
    /// </summary>
    public class ButtonActionCommandTransportTypeToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">Type of the target, if required by the conversion.</param>
        /// <param name="parameter">Parameter, if required by the conversion.</param>
        /// <param name="culture">The culture of the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var answer = Visibility.Collapsed;

            var buttonAction = value as AbstractButtonAction;

            if (buttonAction != null)
            {
                if (buttonAction is ButtonCommandAction)
                {
                    var deviceId = (buttonAction as ButtonCommandAction).DeviceId;
                    var commandName = (buttonAction as ButtonCommandAction).CommandName;
                    if (deviceId != null && commandName != null)
                    {
                        var transportType = TransportTypeResolver.DetermineCommandTransportType(commandName, deviceId);
                        // The comparison with the parameter is delegated to
                        // EnumCompareToVisibilityConverter, so the parameter must be in the form
                        // that converter accepts. Target type and culture are passed as null.
                        var converter = new EnumCompareToVisibilityConverter();
                        answer = (Visibility)converter.Convert(transportType, null, parameter, null);
                    }
                }
            }
            return answer;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
