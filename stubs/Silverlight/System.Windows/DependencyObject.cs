// Stand-in for Silverlight's System.Windows.DependencyObject: keeps property values, calls changed callbacks.
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public partial class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public Dispatcher Dispatcher { get { return Dispatcher.Main; } }

        public bool CheckAccess()
        {
            return Dispatcher.CheckAccess();
        }

        public object GetValue(DependencyProperty dp)
        {
            object v;
            if (values.TryGetValue(dp, out v))
                return v;
            if (dp.Inherits)
            {
                DependencyObject parent = InheritanceParent;
                if (parent != null)
                    return parent.GetValue(dp);
            }
            return dp.GetDefault(GetType());
        }

        public object ReadLocalValue(DependencyProperty dp)
        {
            object v;
            return values.TryGetValue(dp, out v) ? v : DependencyProperty.UnsetValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            if (value == DependencyProperty.UnsetValue)
            {
                ClearValue(dp);
                return;
            }
            object old = GetValue(dp);
            values[dp] = value;
            Changed(dp, old, value);
        }

        public void ClearValue(DependencyProperty dp)
        {
            if (!values.ContainsKey(dp))
                return;
            object old = GetValue(dp);
            values.Remove(dp);
            Changed(dp, old, GetValue(dp));
        }

        void Changed(DependencyProperty dp, object old, object value)
        {
            if (Equals(old, value))
                return;
            var e = new DependencyPropertyChangedEventArgs(dp, old, value);
            PropertyMetadata md = dp.GetMetadata(GetType());
            if (md != null && md.PropertyChangedCallback != null)
                md.PropertyChangedCallback(this, e);
            OnValueChanged(e);
        }

        /// <summary>The object a value marked Inherits (DataContext...) is taken from when not set here.</summary>
        internal virtual DependencyObject InheritanceParent { get { return null; } }

        internal virtual void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
