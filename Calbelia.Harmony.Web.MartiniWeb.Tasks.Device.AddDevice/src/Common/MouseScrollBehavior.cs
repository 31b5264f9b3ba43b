/*
 * Turns mouse-wheel input on the attached control into scroll commands through its UI Automation
 * scroll pattern. The handler subscribed in OnAttached maps the wheel direction to a small scroll
 * step. Scroll applies that step horizontally while Shift is held and vertically otherwise. The
 * pattern is looked up on first use and cached until detaching.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Automation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    #region Scroll Behaviour
    /// <summary>
    /// This behaviour implements Mouse Scroll behaviour on a ScrollViewer
    /// </summary>
    public class MouseScrollBehavior : Behavior<Control>
    {
        /// <summary>
        /// Holds the cached scroll pattern, which is null until first needed and again after
        /// detaching.
        /// </summary>
        private IScrollProvider scrollProvider;

        /// <summary>
        /// Called when [attached].
        /// </summary>
        protected override void OnAttached()
        {
            this.AssociatedObject.MouseWheel += (AssociatedObject_MouseWheel);
            base.OnAttached();
        }

        /// <summary>
        /// Called when [detaching].
        /// </summary>
        protected override void OnDetaching()
        {
            this.AssociatedObject.MouseWheel -= (AssociatedObject_MouseWheel);
            // Clearing the cache makes a later attach look up the pattern again for the new
            // control.
            scrollProvider = null;
            base.OnDetaching();
        }

        /// <summary>
        /// Associateds the object_ mouse wheel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void AssociatedObject_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A negative delta scrolls forward by one small step, and zero or a positive delta
            // scrolls back. The event is marked handled only when a scroll actually happened, so
            // otherwise it keeps routing.
            if (e.Delta < 0)
            {
                if (Scroll(ScrollAmount.SmallIncrement))
                {
                    e.Handled = true;
                }
            }
            else if (Scroll(ScrollAmount.SmallDecrement))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolls the specified amount.
        /// </summary>
        /// <param name="amount">The amount.</param>
        /// <returns></returns>
        private bool Scroll(ScrollAmount amount)
        {
            if (ScrollProvider != null)
            {
                // Shift selects the horizontal axis. If the chosen axis cannot scroll, the method
                // returns false and the wheel event stays unhandled.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    if (!this.ScrollProvider.HorizontallyScrollable)
                        return false;

                    this.ScrollProvider.Scroll(amount, ScrollAmount.NoAmount);
                }
                else
                {
                    if (!this.ScrollProvider.VerticallyScrollable)
                        return false;

                    this.ScrollProvider.Scroll(ScrollAmount.NoAmount, amount);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the scroll provider.
        /// </summary>
        /// <value>The scroll provider.</value>
        private IScrollProvider ScrollProvider
        {
            get
            {
                if (this.scrollProvider == null)
                {
                    // This reuses the element's existing automation peer or creates one.
                    // GetPattern gives null when the control exposes no scroll pattern; Scroll
                    // then returns false, and because null is not cached the lookup repeats on
                    // every wheel event.
                    AutomationPeer peer = FrameworkElementAutomationPeer.FromElement(this.AssociatedObject) ??
                                          FrameworkElementAutomationPeer.CreatePeerForElement(this.AssociatedObject);

                    this.scrollProvider = peer.GetPattern(PatternInterface.Scroll) as IScrollProvider;
                }

                return this.scrollProvider;
            }
        }
    }
    #endregion
}
