// Stand-in for Silverlight's BindingOperations: SetBinding on any element, handed on to the element's own
// SetBinding (an element that is not a FrameworkElement keeps no bindings here).
namespace System.Windows.Data
{
    public static partial class BindingOperations
    {
        public static BindingExpression SetBinding(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            FrameworkElement element = target as FrameworkElement;
            return element != null ? element.SetBinding(dp, binding) : null;
        }
    }
}
