/*
 * Builds a mapped-button label by choosing a localized mode name from the ButtonMapType and
 * putting it into the localized Button format string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

using Calbelia.Harmony.Web.MartiniWeb.Common;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    public class ModeToMappedButtonTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-ButtonMapType value makes this cast throw.
            ButtonMapType buttonMapType = (ButtonMapType)value;
            string buttonTypeName;
            switch (buttonMapType)
            {
                case ButtonMapType.Aux:
                    buttonTypeName = Tasks_Dashboard_Main_DeviceUserControl.AuxMode;
                    break;
                case ButtonMapType.Cable:
                    // Cable text depends on the active remote: when GlobalState reports a Harmony
                    // 200 remote, the alternate resource text is used.
                    buttonTypeName = (GlobalState.IsActiveRemoteHarmony200()) ? Tasks_Dashboard_Main_LorvivelDevicesUserControl.CableModeText : Tasks_Dashboard_Main_DeviceUserControl.CableMode;
                    break;
                case ButtonMapType.Dvd:
                    buttonTypeName = Tasks_Dashboard_Main_DeviceUserControl.DvdMode;
                    break;
                case ButtonMapType.Undefined:
                    // Undefined skips the format step and yields an empty label.
                    return string.Empty;
                default:
                    // Every remaining value, named or not, falls back to the TV mode name.
                    buttonTypeName = Tasks_Dashboard_Main_DeviceUserControl.TvMode;
                    break;
            }
            // The Button resource supplies the surrounding text and receives the chosen mode name
            // as its single format argument.
            return string.Format(Tasks_Dashboard_Main_DeviceUserControl.Button, buttonTypeName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
