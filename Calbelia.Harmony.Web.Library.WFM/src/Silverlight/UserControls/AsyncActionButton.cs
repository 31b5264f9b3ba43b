using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    /// <summary>
    /// A button whose click starts work that finishes later: it stays disabled from the click
    /// until the view calls ActionCompleted, so the work cannot be started twice.
    /// </summary>
    public class AsyncActionButton : Button
    {
        protected override void OnClick()
        {
            IsEnabled = false;
            base.OnClick();
        }

        /// <summary>
        /// Enables the button again once the work started by the click is done.
        /// </summary>
        public void ActionCompleted()
        {
            IsEnabled = true;
        }
    }
}
