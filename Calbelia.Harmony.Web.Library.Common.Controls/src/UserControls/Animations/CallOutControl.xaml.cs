/*
 * Shows a text callout with an optional arrow. Two dependency properties push their values into
 * named markup elements from static change callbacks, so those elements are updated only when a
 * property value actually changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class CallOutControl : UserControl
    {
        public CallOutControl()
        {
            InitializeComponent();
        }

        public string CallOutText
        {
            get { return (string)GetValue(CallOutTextProperty); }
            set { SetValue(CallOutTextProperty, value); }
        }

        public static readonly DependencyProperty CallOutTextProperty =
            DependencyProperty.Register("CallOutText", typeof(string), typeof(CallOutControl), new PropertyMetadata(CallOutTextPropertChanged));

        /// <summary>
        /// A null value becomes an empty string and any other value is shown through ToString. The
        /// callback runs only on a real change, so assigning the current value again leaves the
        /// text block as it is.
        /// </summary>
        protected static void CallOutTextPropertChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = o as CallOutControl;
            if (control != null)
            {
                control.CallOutTextBlock.Text = e.NewValue == null ? string.Empty : e.NewValue.ToString();
            }
        }

        /// <summary>
        /// True collapses the arrow and false shows it. The value is stored in ShowArrowProperty,
        /// which is registered under the name ShowArrow.
        /// </summary>
        public bool HideArrow
        {
            get { return (bool)GetValue(ShowArrowProperty); }
            set { SetValue(ShowArrowProperty, value); }
        }

        public static readonly DependencyProperty ShowArrowProperty =
            DependencyProperty.Register("ShowArrow", typeof(bool), typeof(CallOutControl), new PropertyMetadata(ShowArrowPropertChanged));

        protected static void ShowArrowPropertChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = o as CallOutControl;
            if (control != null)
            {
                // The value starts as false and this callback runs only on a change, so until the
                // first change the arrow keeps the visibility the markup gives it.
                if ((bool)e.NewValue == false)
                {
                    control.arrow.Visibility = Visibility.Visible;
                }
                else
                {
                    control.arrow.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
