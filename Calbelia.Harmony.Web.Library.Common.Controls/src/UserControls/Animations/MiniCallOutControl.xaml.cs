/*
 * Shows a short callout message. Setting the CallOutText dependency property triggers a static
 * change callback, which copies the new value into the CallOutTextBlock's Text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class MiniCallOutControl
    {
        public MiniCallOutControl()
        {
            InitializeComponent();
        }

        public string CallOutText
        {
            get => (string)GetValue(CallOutTextProperty);
            set => SetValue(CallOutTextProperty, value);
        }

        /// <summary>
        /// The callback runs only when the value changes, so a null default never fires it.
        /// </summary>
        public static readonly DependencyProperty CallOutTextProperty = DependencyProperty.Register(
            "CallOutText", typeof(string), typeof(MiniCallOutControl), new PropertyMetadata(CallOutTextPropertChanged));

        protected static void CallOutTextPropertChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // If o is not a MiniCallOutControl, the cast yields null and nothing is updated. A
            // null NewValue is shown as an empty string.
            var miniCallOutControl = o as MiniCallOutControl;

            //update the callout text
            miniCallOutControl?.CallOutTextBlock.SetValue(TextBlock.TextProperty, e.NewValue?.ToString() ?? string.Empty);
        }
    }
}
