// Stand-in for Silverlight's ToolTip and ToolTipService (the ToolTip attached property); nothing is shown.
namespace System.Windows.Controls
{
    public partial class ToolTip : ContentControl
    {
    }

    public static partial class ToolTipService
    {
        public static readonly DependencyProperty ToolTipProperty =
            DependencyProperty.RegisterAttached("ToolTip", typeof(object), typeof(ToolTipService), null);

        public static object GetToolTip(DependencyObject element)
        {
            return element.GetValue(ToolTipProperty);
        }

        public static void SetToolTip(DependencyObject element, object value)
        {
            // Only stores the value; Silverlight also hooks mouse events to show it.
            element.SetValue(ToolTipProperty, value);
        }
    }
}
