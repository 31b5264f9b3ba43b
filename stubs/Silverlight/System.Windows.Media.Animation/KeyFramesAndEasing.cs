// Stand-in for Silverlight's key-frame animations, ColorAnimation and easing functions: Begin sets the last
// key frame's value (the end value) on the target; easing functions compute their curve.
using System;
using System.Windows;

namespace System.Windows.Media.Animation
{
    public partial struct KeyTime
    {
        public static KeyTime FromTimeSpan(TimeSpan timeSpan)
        {
            return new KeyTime { TimeSpan = timeSpan };
        }

        public TimeSpan TimeSpan { get; private set; }
    }

    public abstract partial class ObjectKeyFrame : DependencyObject
    {
        public object Value { get; set; }
        public KeyTime KeyTime { get; set; }
    }

    public sealed partial class DiscreteObjectKeyFrame : ObjectKeyFrame
    {
    }

    public sealed partial class ObjectKeyFrameCollection : System.Windows.Controls.PresentationFrameworkCollection<ObjectKeyFrame>
    {
    }

    public sealed partial class ObjectAnimationUsingKeyFrames : Timeline
    {
        internal override TimeSpan? NaturalLength
        {
            get
            {
                if (Duration.HasTimeSpan)
                    return Duration.TimeSpan;
                TimeSpan last = TimeSpan.Zero;
                foreach (ObjectKeyFrame k in KeyFrames)
                    if (k.KeyTime.TimeSpan > last)
                        last = k.KeyTime.TimeSpan;
                return last;
            }
        }

        readonly ObjectKeyFrameCollection keyFrames = new ObjectKeyFrameCollection();

        public ObjectKeyFrameCollection KeyFrames { get { return keyFrames; } }

        internal override void ApplyEnd(DependencyObject target, string property)
        {
            // The stub takes the last frame in collection order, while Silverlight ends on the
            // frame with the latest KeyTime, wherever that frame sits in the collection.
            if (keyFrames.Count > 0)
                PropertyPath.Set(target, property, keyFrames[keyFrames.Count - 1].Value);
        }
    }

    public abstract partial class DoubleKeyFrame : DependencyObject
    {
        public double Value { get; set; }
        public KeyTime KeyTime { get; set; }
    }

    public sealed partial class EasingDoubleKeyFrame : DoubleKeyFrame
    {
        public IEasingFunction EasingFunction { get; set; }
    }

    public sealed partial class LinearDoubleKeyFrame : DoubleKeyFrame
    {
    }

    public sealed partial class DiscreteDoubleKeyFrame : DoubleKeyFrame
    {
    }

    public sealed partial class SplineDoubleKeyFrame : DoubleKeyFrame
    {
    }

    public sealed partial class DoubleKeyFrameCollection : System.Windows.Controls.PresentationFrameworkCollection<DoubleKeyFrame>
    {
    }

    public sealed partial class DoubleAnimationUsingKeyFrames : Timeline
    {
        internal override TimeSpan? NaturalLength
        {
            get
            {
                if (Duration.HasTimeSpan)
                    return Duration.TimeSpan;
                TimeSpan last = TimeSpan.Zero;
                foreach (DoubleKeyFrame k in KeyFrames)
                    if (k.KeyTime.TimeSpan > last)
                        last = k.KeyTime.TimeSpan;
                return last;
            }
        }

        readonly DoubleKeyFrameCollection keyFrames = new DoubleKeyFrameCollection();

        public DoubleKeyFrameCollection KeyFrames { get { return keyFrames; } }

        internal override void ApplyEnd(DependencyObject target, string property)
        {
            // As with object key frames, the end is the frame added last, not the frame with the
            // latest KeyTime as in Silverlight.
            if (keyFrames.Count > 0)
                PropertyPath.Set(target, property, keyFrames[keyFrames.Count - 1].Value);
        }
    }

    public sealed partial class ColorAnimation : Timeline
    {
        public Color? From { get; set; }
        public Color? To { get; set; }

        internal override void ApplyEnd(DependencyObject target, string property)
        {
            // By is missing, and an AutoReverse animation without From sets nothing here;
            // Silverlight returns such an animation to the target's base value.
            Color? end = AutoReverse ? From : To;
            if (end.HasValue)
                PropertyPath.Set(target, property, end.Value);
        }
    }

    public enum EasingMode { EaseOut = 0, EaseIn = 1, EaseInOut = 2 }

    public abstract partial class EasingFunctionBase : DependencyObject, IEasingFunction
    {
        public EasingMode EasingMode { get; set; }

        public double Ease(double normalizedTime)
        {
            switch (EasingMode)
            {
                case EasingMode.EaseIn:
                    return EaseInCore(normalizedTime);
                case EasingMode.EaseOut:
                    return 1.0 - EaseInCore(1.0 - normalizedTime);
                default:
                    return normalizedTime < 0.5
                        ? EaseInCore(normalizedTime * 2.0) / 2.0
                        : (1.0 - EaseInCore((1.0 - normalizedTime) * 2.0)) / 2.0 + 0.5;
            }
        }

        protected abstract double EaseInCore(double normalizedTime);
    }

    public sealed partial class PowerEase : EasingFunctionBase
    {
        public PowerEase()
        {
            Power = 2.0;
        }

        public double Power { get; set; }

        protected override double EaseInCore(double normalizedTime)
        {
            return Math.Pow(normalizedTime, Math.Max(0.0, Power));
        }
    }

    public sealed partial class ElasticEase : EasingFunctionBase
    {
        public ElasticEase()
        {
            Oscillations = 3;
            Springiness = 3.0;
        }

        public int Oscillations { get; set; }

        public double Springiness { get; set; }

        protected override double EaseInCore(double t)
        {
            double oscillations = Math.Max(0.0, Oscillations);
            double springiness = Math.Max(0.0, Springiness);
            double expo = springiness == 0 ? t : (Math.Exp(springiness * t) - 1.0) / (Math.Exp(springiness) - 1.0);
            return expo * Math.Sin((Math.PI * 2.0 * oscillations + Math.PI * 0.5) * t);
        }
    }
}
