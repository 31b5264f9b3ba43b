/*
 * Picks the tooltip heading for a mapped button. A sequence action gets the sequence-assigned
 * text, and anything else, including null or a command action, gets the command-assigned text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.HardButtonsView;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    public class ButtonActionToTooltipTitle : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is ButtonSequenceAction)
            {
                return Res.ToolTipSequenceAssignedText;
            }
            else
            {
                return Res.ToolTipCommandAssignedText;
            }
        }

        /// <summary>
        /// One-way only; a two-way binding throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
