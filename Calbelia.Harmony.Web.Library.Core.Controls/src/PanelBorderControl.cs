/*
 * Wraps its content in a templated panel that has a header and help-link settings, all held as
 * dependency properties for its style to bind to. The help window size defaults to 400 high by 350
 * wide. The constructor points the style lookup at this type, so the theme style for
 * PanelBorderControl supplies the template, which is expected to contain PART_Header and
 * PART_Content. Every key press that reaches the control is first passed to
 * KeyDownHelper.LaunchHostAppAddressBar and then goes on to normal ContentControl handling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    /// <summary>
    /// This control forms wraps around all UI parts in an application and provides functionality to launch HOST address bar.
    /// </summary>
    [TemplatePart(Name = "PART_Header", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Content", Type = typeof(FrameworkElement))]
    public class PanelBorderControl : ContentControl
    {
        /// <summary>
        /// Registered with null metadata, so an unset HeaderText reads as null and no change
        /// callback runs.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(PanelBorderControl), null);

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Also registered without metadata, so an unset HeaderBackground reads as null.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(PanelBorderControl), null);

        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Registered without metadata: an unset HeaderTemplate is null.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(PanelBorderControl), null);

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value);
            }
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so bindings to an unset value get "".
        /// </summary>
        public static readonly DependencyProperty HelpLinkTextProperty =
            DependencyProperty.Register("HelpLinkText", typeof(string), typeof(PanelBorderControl), new PropertyMetadata(""));
        /// <summary>
        /// HelpLink text displayed in PanelBorderControl
        /// </summary>
        public string HelpLinkText
        {
            get { return (string)GetValue(HelpLinkTextProperty); }
            set { SetValue(HelpLinkTextProperty, value); }
        }

        public static readonly DependencyProperty HelpDocumentIdProperty =
            DependencyProperty.Register("HelpDocumentId", typeof(string), typeof(PanelBorderControl), new PropertyMetadata(""));

        /// <summary>
        /// Help Id to resolve the help url
        /// </summary>
        public string HelpDocumentId
        {
            get { return (string)GetValue(HelpDocumentIdProperty); }
            set { SetValue(HelpDocumentIdProperty, value); }
        }

        /// <summary>
        /// An int rather than a double, defaulting to 400 when the property is not set.
        /// </summary>
        public static readonly DependencyProperty HelpWindowHeightProperty =
            DependencyProperty.Register("HelpWindowHeight", typeof(int), typeof(PanelBorderControl), new PropertyMetadata(400));

        public int HelpWindowHeight
        {
            get { return (int)GetValue(HelpWindowHeightProperty); }
            set { SetValue(HelpWindowHeightProperty, value); }
        }

        /// <summary>
        /// Defaults to 350 when the property is not set.
        /// </summary>
        public static readonly DependencyProperty HelpWindowWidthProperty =
            DependencyProperty.Register("HelpWindowWidth", typeof(int), typeof(PanelBorderControl), new PropertyMetadata(350));

        public int HelpWindowWidth
        {
            get { return (int)GetValue(HelpWindowWidthProperty); }
            set { SetValue(HelpWindowWidthProperty, value); }
        }

        /// <summary>
        /// Constructor. Sets the default style key to the current class.
        /// </summary>
        public PanelBorderControl()
        {
            // Without this line the control would be styled as a plain ContentControl and the
            // header and content parts would never be created.
            this.DefaultStyleKey = typeof(PanelBorderControl);
        }

        /// <summary>
        /// Captures key down events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the key is passed on, so the helper cannot mark the event handled and base
            // handling always follows.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);

            base.OnKeyDown(e);
        }
    }
}
