// Stand-in for Silverlight's FrameworkElement (continued): SetBinding and GetBindingExpression; a binding reads
// its source again when the element's data context changes (an ElementName binding's, when the element is loaded); a TwoWay binding writes a changed target value back.
using System.Collections.Generic;
using System.Windows.Data;

namespace System.Windows
{
    public partial class FrameworkElement
    {
        Dictionary<DependencyProperty, BindingExpression> _bindings;

        public BindingExpression SetBinding(DependencyProperty dp, Binding binding)
        {
            if (_bindings == null)
            {
                _bindings = new Dictionary<DependencyProperty, BindingExpression>();
            }
            var e = new BindingExpression(this, dp, binding);
            _bindings[dp] = e;
            e.Refresh();
            if (binding.ElementName != null)
            {
                // the named element is found once this one is in the tree
                Loaded += (sender, args) => e.Refresh();
            }
            return e;
        }

        public BindingExpression GetBindingExpression(DependencyProperty dp)
        {
            BindingExpression e;
            return _bindings != null && _bindings.TryGetValue(dp, out e) ? e : null;
        }

        internal override void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnValueChanged(e);
            BindingExpression own;
            if (_bindings != null && _bindings.TryGetValue(e.Property, out own) && !own.SettingTarget)
            {
                own.UpdateSource();
            }
            if (_bindings != null && e.Property == DataContextProperty)
            {
                foreach (var b in new List<BindingExpression>(_bindings.Values))
                {
                    b.Refresh();
                }
            }
        }
    }
}
