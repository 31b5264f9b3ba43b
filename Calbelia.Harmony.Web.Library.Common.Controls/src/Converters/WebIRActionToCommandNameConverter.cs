/*
 * Maps an IR action to display text: delays show the shared delay description and presses show
 * their IR command name.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class WebIRActionToCommandNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
          
            if (value is IRDelayAction)
                return Library_UserControls_CommonControls_DragDropActionsDataGrid.DelayDescription;

            // Press actions show their stored command name directly, with no device or account
            // lookup.
            var pressAction = value as IRPressAction;
            if (pressAction != null)
                return pressAction.IRCommandName;

            // Any other action type gives no text, the same as null input.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
