// Stand-in for Silverlight's System.Windows.Media.Animation: a storyboard's Begin sets each animation's
// end value on its target (when it can be found) and raises Completed on the dispatcher; nothing moves.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace System.Windows.Media.Animation
{
    public enum FillBehavior { HoldEnd = 0, Stop = 1 }

    public enum ClockState { Active = 0, Filling = 1, Stopped = 2 }

    public partial struct RepeatBehavior
    {
        readonly double count;
        readonly bool forever;

        public RepeatBehavior(double count)
        {
            this.count = count;
            forever = false;
        }

        RepeatBehavior(bool forever)
        {
            count = 0;
            this.forever = forever;
        }

        public static RepeatBehavior Forever { get { return new RepeatBehavior(true); } }

        public bool HasCount { get { return !forever; } }

        public double Count { get { return count; } }

        internal bool IsForever { get { return forever; } }
    }

    public abstract partial class Timeline : DependencyObject
    {
        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.Register("Duration", typeof(Duration), typeof(Timeline), null);

        public static readonly DependencyProperty BeginTimeProperty =
            DependencyProperty.Register("BeginTime", typeof(TimeSpan?), typeof(Timeline), new PropertyMetadata(TimeSpan.Zero));

        public static readonly DependencyProperty AutoReverseProperty =
            DependencyProperty.Register("AutoReverse", typeof(bool), typeof(Timeline), null);

        public static readonly DependencyProperty RepeatBehaviorProperty =
            DependencyProperty.Register("RepeatBehavior", typeof(RepeatBehavior), typeof(Timeline), new PropertyMetadata(new RepeatBehavior(1.0)));

        public static readonly DependencyProperty FillBehaviorProperty =
            DependencyProperty.Register("FillBehavior", typeof(FillBehavior), typeof(Timeline), new PropertyMetadata(FillBehavior.HoldEnd));

        public event EventHandler Completed;

        public Duration Duration
        {
            get { return (Duration)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        public TimeSpan? BeginTime
        {
            get { return (TimeSpan?)GetValue(BeginTimeProperty); }
            set { SetValue(BeginTimeProperty, value); }
        }

        public bool AutoReverse
        {
            get { return (bool)GetValue(AutoReverseProperty); }
            set { SetValue(AutoReverseProperty, value); }
        }

        public RepeatBehavior RepeatBehavior
        {
            get { return (RepeatBehavior)GetValue(RepeatBehaviorProperty); }
            set { SetValue(RepeatBehaviorProperty, value); }
        }

        public FillBehavior FillBehavior
        {
            get { return (FillBehavior)GetValue(FillBehaviorProperty); }
            set { SetValue(FillBehaviorProperty, value); }
        }

        internal void RaiseCompleted()
        {
            EventHandler h = Completed;
            if (h != null)
                h(this, EventArgs.Empty);
        }

        /// <summary>Sets the end value on the target; animations override.</summary>
        internal virtual void ApplyEnd(DependencyObject target, string property)
        {
        }

        /// <summary>One run's length; animations without a Duration last one second.</summary>
        internal virtual TimeSpan? NaturalLength
        {
            get { return Duration.HasTimeSpan ? Duration.TimeSpan : TimeSpan.FromSeconds(1); }
        }

        /// <summary>The whole length with reversal and repeats; null when it repeats forever.</summary>
        internal TimeSpan? ActiveLength
        {
            get
            {
                TimeSpan? one = NaturalLength;
                if (!one.HasValue || RepeatBehavior.IsForever)
                    return null;
                double times = (AutoReverse ? 2.0 : 1.0) * (RepeatBehavior.HasCount ? RepeatBehavior.Count : 1.0);
                return TimeSpan.FromTicks((long)(one.Value.Ticks * times));
            }
        }

        internal static readonly DependencyProperty TargetProperty =
            DependencyProperty.RegisterAttached("Target", typeof(DependencyObject), typeof(Timeline), null);
    }

    public sealed partial class TimelineCollection : System.Windows.Controls.PresentationFrameworkCollection<Timeline>
    {
    }

    public sealed partial class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.RegisterAttached("TargetName", typeof(string), typeof(Storyboard), null);

        public static readonly DependencyProperty TargetPropertyProperty =
            DependencyProperty.RegisterAttached("TargetProperty", typeof(PropertyPath), typeof(Storyboard), null);

        readonly TimelineCollection children = new TimelineCollection();
        ClockState state = ClockState.Stopped;
        int run;

        public TimelineCollection Children { get { return children; } }

        /// <summary>The element whose namescope TargetName is looked up in (set by the XAML builder).</summary>
        internal FrameworkElement NameScopeOwner;

        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.SetValue(TargetProperty, target); }
        public static void SetTargetName(Timeline element, string name) { element.SetValue(TargetNameProperty, name); }
        public static string GetTargetName(Timeline element) { return (string)element.GetValue(TargetNameProperty); }
        public static void SetTargetProperty(Timeline element, PropertyPath path) { element.SetValue(TargetPropertyProperty, path); }
        public static PropertyPath GetTargetProperty(Timeline element) { return (PropertyPath)element.GetValue(TargetPropertyProperty); }

        DispatcherTimer clock;
        bool paused;

        /// <summary>Sets the end values at once; Completed comes on the dispatcher when the storyboard's time
        /// has passed (at least one frame), never for one that repeats forever.</summary>
        public void Begin()
        {
            StopClock();
            state = ClockState.Active;
            paused = false;
            // Unlike Silverlight, which moves each target from its current value over the
            // storyboard's time, this stub writes every child's end value at once, before the
            // timer is even created.
            ApplyEnd(null, null);
            TimeSpan? length = ActiveLength;
            if (!length.HasValue)
                return;
            clock = new DispatcherTimer { Interval = length.Value < Frame ? Frame : length.Value };
            clock.Tick += (s, e) =>
            {
                StopClock();
                // The stub always ends in Filling with the end values still set, whatever
                // FillBehavior says; in Silverlight a storyboard with FillBehavior.Stop goes to
                // Stopped and its targets drop back to their base values.
                state = ClockState.Filling;
                foreach (Timeline t in children)
                    t.RaiseCompleted();
                RaiseCompleted();
            };
            clock.Start();
        }

        static readonly TimeSpan Frame = TimeSpan.FromMilliseconds(16);

        void StopClock()
        {
            if (clock != null)
                clock.Stop();
            clock = null;
        }

        internal override TimeSpan? NaturalLength
        {
            get
            {
                if (Duration.HasTimeSpan)
                    return Duration.TimeSpan;
                TimeSpan longest = TimeSpan.Zero;
                foreach (Timeline t in children)
                {
                    TimeSpan? l = t.ActiveLength;
                    if (!l.HasValue)
                        return null;
                    TimeSpan end = (t.BeginTime ?? TimeSpan.Zero) + l.Value;
                    if (end > longest)
                        longest = end;
                }
                return longest;
            }
        }

        internal override void ApplyEnd(DependencyObject target, string property)
        {
            DependencyObject myTarget = (DependencyObject)GetValue(TargetProperty) ?? target;
            // A TargetName that cannot be found is skipped silently here and below, while
            // Silverlight's Begin throws when it cannot resolve a target name.
            if (myTarget == null && GetTargetName(this) != null && NameScopeOwner != null)
                myTarget = NameScopeOwner.FindName(GetTargetName(this)) as DependencyObject;
            PropertyPath myPath = GetTargetProperty(this);
            string myProperty = myPath != null ? myPath.Path : property;
            foreach (Timeline t in children)
            {
                DependencyObject tt = (DependencyObject)t.GetValue(TargetProperty);
                string name = GetTargetName(t);
                if (tt == null && name != null && NameScopeOwner != null)
                    tt = NameScopeOwner.FindName(name) as DependencyObject;
                PropertyPath path = GetTargetProperty(t);
                t.ApplyEnd(tt ?? myTarget, path != null ? path.Path : myProperty);
            }
        }

        public void Stop()
        {
            StopClock();
            // Silverlight's Stop also removes the animated values, so the targets show their base
            // values again; this stub leaves in place the end values that Begin wrote.
            state = ClockState.Stopped;
        }

        /// <summary>Nothing moves: seeking keeps the storyboard where it is.</summary>
        public void Seek(TimeSpan offset)
        {
        }

        public void Pause()
        {
            if (clock != null && !paused)
            {
                paused = true;
                clock.Stop();
            }
        }

        /// <summary>Runs a paused storyboard's time again (from its start).</summary>
        public void Resume()
        {
            if (clock != null && paused)
            {
                paused = false;
                clock.Start();
            }
        }

        public ClockState GetCurrentState()
        {
            return state;
        }
    }

    public sealed partial class DoubleAnimation : Timeline
    {
        public static readonly DependencyProperty FromProperty = DependencyProperty.Register("From", typeof(double?), typeof(DoubleAnimation), null);
        public static readonly DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(double?), typeof(DoubleAnimation), null);
        public static readonly DependencyProperty ByProperty = DependencyProperty.Register("By", typeof(double?), typeof(DoubleAnimation), null);
        public static readonly DependencyProperty EasingFunctionProperty = DependencyProperty.Register("EasingFunction", typeof(IEasingFunction), typeof(DoubleAnimation), null);

        public double? From { get { return (double?)GetValue(FromProperty); } set { SetValue(FromProperty, value); } }
        public double? To { get { return (double?)GetValue(ToProperty); } set { SetValue(ToProperty, value); } }
        public double? By { get { return (double?)GetValue(ByProperty); } set { SetValue(ByProperty, value); } }
        public IEasingFunction EasingFunction { get { return (IEasingFunction)GetValue(EasingFunctionProperty); } set { SetValue(EasingFunctionProperty, value); } }

        internal override void ApplyEnd(DependencyObject target, string property)
        {
            // By is ignored, and an AutoReverse animation without From sets nothing; in
            // Silverlight the end value comes from From plus By or from the base value plus By,
            // and a reversed animation ends at From or at the base value.
            double? end = AutoReverse ? From : To;
            if (end.HasValue)
                PropertyPath.Set(target, property, end.Value);
        }
    }

    public partial interface IEasingFunction
    {
        double Ease(double normalizedTime);
    }
}

namespace System.Windows
{
    // Stand-in for Silverlight's System.Windows.PropertyPath.
    public sealed partial class PropertyPath
    {
        public PropertyPath(string path, params object[] pathParameters)
        {
            Path = path;
            if (pathParameters != null && pathParameters.Length > 0 && pathParameters[0] is DependencyProperty)
                Path = ((DependencyProperty)pathParameters[0]).Name;
        }

        public string Path { get; private set; }

        /// <summary>Sets "(Type.Prop)" or "Prop" or a dotted chain like "(UIElement.RenderTransform).(ScaleTransform.ScaleX)".</summary>
        internal static void Set(DependencyObject target, string path, object value)
        {
            if (target == null || string.IsNullOrEmpty(path))
                return;
            var names = new List<string>();
            foreach (string step in path.Replace("(", "").Replace(")", "").Split('.'))
                names.Add(step);
            // names: [Type, Prop, Type, Prop...] or [Prop]
            object current = target;
            var props = new List<string>();
            if (path.Contains("("))
                for (int i = 1; i < names.Count; i += 2)
                    props.Add(names[i]);
            else
                props.AddRange(names);
            for (int i = 0; i < props.Count && current != null; i++)
            {
                int bracket = props[i].IndexOf('[');
                string prop = bracket >= 0 ? props[i].Substring(0, bracket) : props[i];
                var d = current as DependencyObject;
                DependencyProperty dp = d != null ? DependencyProperty.Find(d.GetType(), prop) : null;
                if (i == props.Count - 1)
                {
                    // A property that is not found, or a value whose type does not fit, is dropped
                    // without a word; Silverlight's Begin throws when it cannot resolve a
                    // TargetProperty.
                    if (dp == null)
                        return;
                    if (value is string && dp.PropertyType != typeof(string) && dp.PropertyType != typeof(object))
                        value = Markup.XamlBuilder.Convert((string)value, dp.PropertyType, null);
                    if (value == null ? !dp.PropertyType.IsValueType : dp.PropertyType.IsInstanceOfType(value) || Nullable.GetUnderlyingType(dp.PropertyType) != null)
                        d.SetValue(dp, value);
                    return;
                }
                current = dp != null ? d.GetValue(dp) : null;
                if (bracket >= 0 && current is System.Collections.IList)
                {
                    int index;
                    var list = (System.Collections.IList)current;
                    current = int.TryParse(props[i].Substring(bracket + 1).TrimEnd(']'), out index) && index < list.Count ? list[index] : null;
                }
            }
        }
    }
}
