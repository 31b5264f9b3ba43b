// Stand-in for Silverlight's BindingOperations.SetBinding: binds a framework element's property as
// FrameworkElement.SetBinding does.
namespace System.Windows.Data
{
    public static partial class BindingOperations
    {
        public static BindingExpression SetBinding(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            var element = target as FrameworkElement;
            if (element == null)
            {
                throw new ArgumentException("Binding target must be a FrameworkElement.", "target");
            }

            return element.SetBinding(dp, binding);
        }
    }
}
