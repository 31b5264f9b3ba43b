// Stand-in for Silverlight's RangeBase, Slider and ProgressBar: a value kept between Minimum and Maximum, with
// ValueChanged raised on each change.
namespace System.Windows.Controls.Primitives
{
    public abstract partial class RangeBase : Control
    {
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(RangeBase), new PropertyMetadata(0.0, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(RangeBase), new PropertyMetadata(1.0, OnRangeChanged));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(RangeBase), new PropertyMetadata(0.0, OnValueChanged));

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        protected virtual void OnValueChanged(double oldValue, double newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(oldValue, newValue));
            }
        }

        static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var r = (RangeBase)d;
            if (r.Maximum < r.Minimum)
            {
                r.Maximum = r.Minimum;
            }
            r.Coerce();
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var r = (RangeBase)d;
            if (r.Coerce())
            {
                return;
            }
            // A value set out of range is reported differently from the platform, which raises
            // ValueChanged once from the old value to the coerced one: with Value 5 in 0..10,
            // setting 12 makes Coerce set 10, and that nested change raises ValueChanged(12, 10),
            // while the outer change from 5 to 12 raises nothing.
            r.OnValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>Brings the value back into the range; true when it had to move (the move raises its own change).</summary>
        bool Coerce()
        {
            var v = Value;
            var c = Math.Max(Minimum, Math.Min(Maximum, v));
            if (c != v)
            {
                Value = c;
                return true;
            }
            return false;
        }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Controls.Primitives;

    public partial class Slider : RangeBase
    {
        public Slider()
        {
            Maximum = 10.0;
        }
    }

    public partial class ProgressBar : RangeBase
    {
        public static readonly DependencyProperty IsIndeterminateProperty =
            DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(ProgressBar), new PropertyMetadata(false));

        public ProgressBar()
        {
            Maximum = 100.0;
        }

        public bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }
    }
}
