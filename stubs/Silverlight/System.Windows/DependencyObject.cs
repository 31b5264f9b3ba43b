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

        /// <summary>
        /// Any object is stored without a type check or a thread check. Silverlight throws
        /// ArgumentException for a value of the wrong type, and UnauthorizedAccessException when
        /// the call comes from a thread other than the UI thread.
        /// </summary>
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

        internal void Changed(DependencyProperty dp, object old, object value)
        {
            if (Equals(old, value))
                return;
            var e = new DependencyPropertyChangedEventArgs(dp, old, value);
            PropertyMetadata md = dp.GetMetadata(GetType());
            if (md != null && md.PropertyChangedCallback != null)
                md.PropertyChangedCallback(this, e);
            OnValueChanged(e);
            if (dp.Inherits)
                foreach (DependencyObject child in new List<DependencyObject>(InheritanceChildren))
                    if (!child.values.ContainsKey(dp))
                        child.Changed(dp, old, value);
        }

        /// <summary>The objects that take inherited values (DataContext...) from this one.</summary>
        internal virtual IEnumerable<DependencyObject> InheritanceChildren { get { yield break; } }

        /// <summary>After this object moved in the tree: the inherited values it sees now are announced as changes.</summary>
        internal void InheritedValuesMoved(Dictionary<DependencyProperty, object> before)
        {
            foreach (KeyValuePair<DependencyProperty, object> old in before)
                if (!values.ContainsKey(old.Key))
                    Changed(old.Key, old.Value, GetValue(old.Key));
        }

        /// <summary>The inherited values this object sees now, to announce after a move.</summary>
        internal Dictionary<DependencyProperty, object> InheritedValues()
        {
            var seen = new Dictionary<DependencyProperty, object>();
            foreach (DependencyProperty dp in DependencyProperty.Inherited)
                if (!values.ContainsKey(dp))
                    seen[dp] = GetValue(dp);
            return seen;
        }

        /// <summary>The object a value marked Inherits (DataContext...) is taken from when not set here.</summary>
        internal virtual DependencyObject InheritanceParent { get { return null; } }

        internal virtual void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
