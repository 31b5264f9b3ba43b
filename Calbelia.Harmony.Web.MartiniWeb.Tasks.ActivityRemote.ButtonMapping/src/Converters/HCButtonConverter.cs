using System;
using System.Windows.Data;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Returns true when a bound device's Udn matches the button action's device id, group id or
    /// program id. Returns false when the parameter is not a HardRemoteButton. The bound value is
    /// expected to be an ObservableCollection&lt;Device&gt;.
    /// </summary>
    public class HCButtonConverter : IValueConverter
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
            var devices = value as ObservableCollection<Device>;
            var button = parameter as HardRemoteButton;
            if (button != null)
            {
                if ((button.ButtonAction as ButtonHomeControlAction) != null)
                {
                    // The checks short-circuit left to right, so the group and program checks run
                    // only when no device matched the device id. Any on an empty collection is
                    // false.
                    if (devices.Any(d => d.Udn.Equals(((button.ButtonAction as ButtonHomeControlAction).DeviceId))) ||
                        devices.Any(d => d.Udn.Equals((button.ButtonAction as ButtonHomeControlAction).GroupId)) ||
                        devices.Any(d => d.Udn.Equals((button.ButtonAction as ButtonProgramAction).ProgramId)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if ((button.ButtonAction as ButtonProgramAction) != null &&
                        devices.Any(d => d.Udn.Equals((button.ButtonAction as ButtonProgramAction).ProgramId)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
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
