/*
 * Keeps the template's watermark element in step with the text and the focus. A text change shows
 * it only when the box is empty and unfocused, gaining focus hides it, and losing focus shows it
 * again if the box is empty.
 */
using System.Windows;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// Text box with a hint (the template part "Watermark") shown while it is empty and has no
    /// focus, the text counterpart of WaterMarkPasswordBox.
    /// </summary>
    public class WaterMarkTextBox : MagicTextBox
    {
        /// <summary>
        /// Null until OnApplyTemplate runs, and stays null when the template has no
        /// FrameworkElement named Watermark. Every handler then does nothing.
        /// </summary>
        FrameworkElement m_Watermark = null;

        public WaterMarkTextBox()
        {
            this.DefaultStyleKey = typeof(WaterMarkTextBox);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_Watermark = this.GetTemplateChild("Watermark") as FrameworkElement;
            this.TextModified += new TextModifiedEventHandler(WaterMarkTextBox_TextModified);
        }

        void WaterMarkTextBox_TextModified(object sender, TextModifiedEventArgs e)
        {
            if (m_Watermark != null)
            {
                // Text cleared from code while another element has focus shows the watermark. Text
                // cleared while this box has focus keeps it hidden.
                m_Watermark.Visibility = string.IsNullOrEmpty(this.Text) && FocusManager.GetFocusedElement() != this
                    ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (m_Watermark != null)
            {
                m_Watermark.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // Losing focus with text present leaves the watermark as GotFocus left it, collapsed.
            if (m_Watermark != null && string.IsNullOrEmpty(this.Text))
            {
                m_Watermark.Visibility = Visibility.Visible;
            }
        }
    }
}
