// Stand-in for the Silverlight Toolkit's NumericUpDown: a range value stepped by Increment (nothing is shown).
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public partial class NumericUpDown : RangeBase
    {
        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register("Increment", typeof(double), typeof(NumericUpDown), new PropertyMetadata(1.0));

        public NumericUpDown()
        {
            Maximum = 100.0;
        }

        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }
    }
}
