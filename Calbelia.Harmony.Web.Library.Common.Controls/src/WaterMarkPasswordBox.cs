/*
 * A password box that shows a template part named "WatermarkPassword" as a watermark while the box
 * is empty and unfocused, and hides it otherwise. The part is looked up when the template is
 * applied. The text-change and focus handlers then toggle its visibility, and each does nothing
 * until that lookup has found the part.
 */
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Core.Controls;
using System.Windows;
using System.Windows.Interactivity;


namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public class WaterMarkPasswordBox : MagicPasswordBox
    {
        FrameworkElement m_WatermarkPassword = null;

        public WaterMarkPasswordBox()
        {
            this.DefaultStyleKey = typeof(WaterMarkPasswordBox);
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Stays null if the template has no part of that name; every handler checks for null,
            // so the box still works without a watermark.
            m_WatermarkPassword = (FrameworkElement)this.GetTemplateChild("WatermarkPassword");

            this.TextModified += new TextModifiedEventHandler(WaterMarkPasswordBox_TextChanged);
        }


        void WaterMarkPasswordBox_TextChanged(object sender , TextModifiedEventArgs e)
        {
            if (m_WatermarkPassword != null)
            {
                // The focus check keeps the watermark hidden while the user is typing, for example
                // right after deleting the last character.
                if(string.IsNullOrEmpty(this.Text) &&
                    FocusManager.GetFocusedElement() != this)
                {
                    m_WatermarkPassword.Visibility = Visibility.Visible;                    
                }
                else
                {
                    m_WatermarkPassword.Visibility = Visibility.Collapsed;
                }
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            if (m_WatermarkPassword != null)
            {
                m_WatermarkPassword.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            // Losing focus with text present leaves the part collapsed, as set on focus.
            if (m_WatermarkPassword != null && string.IsNullOrEmpty(this.Text))
            {
                m_WatermarkPassword.Visibility = Visibility.Visible;
            }
        }
        

        // Using a DependencyProperty as the backing store for Watermark.  This enables animation, styling, binding, etc...

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register("Watermark", typeof(string), typeof(WaterMarkPasswordBox), null);
    }
}
