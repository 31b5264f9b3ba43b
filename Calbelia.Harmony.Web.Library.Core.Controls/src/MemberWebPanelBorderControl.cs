/*
 * A templated content control that exposes header text, header background and header template as
 * dependency properties for its style to bind to. It passes every key press to
 * KeyDownHelper.LaunchHostAppAddressBar before the normal key handling runs. Its attributes
 * declare PART_Header, PART_Content and a Closing state in CommonStates, which a template for this
 * control is expected to supply.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    [TemplatePart(Name = "PART_Header", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Content", Type = typeof(FrameworkElement))]
    [TemplateVisualState(Name = "Closing", GroupName = "CommonStates")]
    public class MemberWebPanelBorderControl : ContentControl
    {
        /// <summary>
        /// The metadata is null, so there is no change callback, and the default value is the type
        /// default of null.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HeaderTextProperty = System.Windows.DependencyProperty.Register("HeaderText", typeof(string), typeof(MemberWebPanelBorderControl), null);

        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        public string HeaderText
        {
            get
            {
                return (string)GetValue(HeaderTextProperty);
            }
            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }

        public static readonly System.Windows.DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground",
            typeof(System.Windows.Media.Brush), typeof(MemberWebPanelBorderControl), null);

        public Brush HeaderBackground
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(HeaderBackgroundProperty);
            }
            set
            {
                SetValue(HeaderBackgroundProperty, value);
            }
        }

        public static readonly System.Windows.DependencyProperty HeaderTemplateProperty = System.Windows.DependencyProperty.Register("HeaderTemplate", typeof(System.Windows.DataTemplate), typeof(MemberWebPanelBorderControl), null);

        /// <summary>
        /// Gets or sets the header template.
        /// </summary>
        /// <value>The header template.</value>
        public DataTemplate HeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(HeaderTemplateProperty);
            }
            set
            {
                SetValue(HeaderTemplateProperty, value);
            }
        }

        private Storyboard m_ClosingStoryBoard;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberWebPanelBorderControl"/> class.
        /// </summary>
        public MemberWebPanelBorderControl()
        {
            // Pointing DefaultStyleKey at this exact type makes the theme style keyed to this
            // class supply the template. A subclass that doesn't set its own key reuses this
            // style.
            DefaultStyleKey = typeof(MemberWebPanelBorderControl);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The key goes to the helper first and then to the base handler, so both see every
            // key, including keys that the base class handles.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);
            base.OnKeyDown(e);
        } 
    }
}
