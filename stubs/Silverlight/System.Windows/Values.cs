// Stand-in for Silverlight's System.Windows value types: Visibility, Thickness, Point, Size, Rect,
// CornerRadius, Duration, GridLength and the alignment enums.
using System;

namespace System.Windows
{
    public enum Visibility { Visible = 0, Collapsed = 1 }

    public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2, Stretch = 3 }

    public enum VerticalAlignment { Top = 0, Center = 1, Bottom = 2, Stretch = 3 }

    public enum GridUnitType { Auto = 0, Pixel = 1, Star = 2 }

    public enum DurationType { Automatic, TimeSpan, Forever }

    public partial struct Thickness
    {
        public Thickness(double uniformLength)
            : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
            : this()
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public static bool operator ==(Thickness t1, Thickness t2)
        {
            return t1.Left == t2.Left && t1.Top == t2.Top && t1.Right == t2.Right && t1.Bottom == t2.Bottom;
        }

        public static bool operator !=(Thickness t1, Thickness t2)
        {
            return !(t1 == t2);
        }

        public override bool Equals(object obj)
        {
            return obj is Thickness && this == (Thickness)obj;
        }

        public override int GetHashCode()
        {
            return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
        }
    }

    public partial struct CornerRadius
    {
        public CornerRadius(double uniformRadius)
            : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius)
        {
        }

        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
            : this()
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
    }

    public partial struct Point
    {
        public Point(double x, double y)
            : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public partial struct Size
    {
        /// <summary>
        /// A negative width or height is stored as given, where Silverlight's Size throws an
        /// ArgumentException.
        /// </summary>
        public Size(double width, double height)
            : this()
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }
    }

    public partial struct Rect
    {
        /// <summary>
        /// A negative width or height is kept here too, where Silverlight's Rect throws an
        /// ArgumentException.
        /// </summary>
        public Rect(double x, double y, double width, double height)
            : this()
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public partial struct Duration
    {
        readonly TimeSpan timeSpan;
        readonly DurationType type;

        public Duration(TimeSpan timeSpan)
        {
            this.timeSpan = timeSpan;
            type = DurationType.TimeSpan;
        }

        public bool HasTimeSpan { get { return type == DurationType.TimeSpan; } }
        /// <summary>
        /// When HasTimeSpan is false, as for a default Duration, this gives TimeSpan.Zero, where
        /// Silverlight throws an InvalidOperationException.
        /// </summary>
        public TimeSpan TimeSpan { get { return timeSpan; } }

        public static implicit operator Duration(TimeSpan timeSpan)
        {
            return new Duration(timeSpan);
        }
    }

    public partial struct GridLength
    {
        readonly double value;
        readonly GridUnitType type;

        public GridLength(double pixels)
            : this(pixels, GridUnitType.Pixel)
        {
        }

        public GridLength(double value, GridUnitType type)
        {
            this.value = value;
            this.type = type;
        }

        public static GridLength Auto { get { return new GridLength(1.0, GridUnitType.Auto); } }
        public double Value { get { return value; } }
        public GridUnitType GridUnitType { get { return type; } }
        public bool IsStar { get { return type == GridUnitType.Star; } }
        public bool IsAuto { get { return type == GridUnitType.Auto; } }
        public bool IsAbsolute { get { return type == GridUnitType.Pixel; } }
    }
}
