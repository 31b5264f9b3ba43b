/*
 * Turns a bound command name into a resource key and hands that key to the base resource
 * converter, which looks it up in the device command list resources.
 */
using System;
using System.Text;
using System.Resources;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using System.Globalization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Converters
{
    public class DeviceCommandListResourceConverter: AbstractResourceConverter
    {
        protected override ResourceManager ResourceManager
        {
            get
            {
                return Resources.Tasks_Remote_TeachIr_DeviceCommandList.ResourceManager;
            }
        }
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ret_val = string.Empty;

            if (value != null)
            {
                // Builds the key by lower-casing with the binding's culture and adding a fixed
                // prefix, so "Mute" becomes "command_mute"; a null value skips this step.
                ret_val = "command_" + value.ToString().ToLower(culture);

            }

            return base.Convert(ret_val, targetType, parameter, culture);
        }
    }
}
