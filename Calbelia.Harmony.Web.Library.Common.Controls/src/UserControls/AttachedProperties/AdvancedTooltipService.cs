using System.Windows.Controls.Primitives;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AttachedProperties
{
    /// <summary>
    /// The service behind the rich tooltips (such as the long press tooltip of the button
    /// mapping lists): it keeps the tooltip popup that is open, so that a choice made in the
    /// tooltip can close it.
    /// </summary>
    public static class AdvancedTooltipService
    {
        private static Popup s_OpenPopup;

        /// <summary>
        /// Closes the open tooltip popup, if any.
        /// </summary>
        public static void ForceClosePopup()
        {
            if (s_OpenPopup != null)
            {
                s_OpenPopup.IsOpen = false;
                s_OpenPopup = null;
            }
        }
    }
}
