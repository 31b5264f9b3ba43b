/*
 * Builds and reads the render transform used to move list items: a scale, rotate and translate
 * group, plus a storyboard that animates the translate part to a new point. The helpers rely on
 * one layout of that group. The storyboard's property paths and GetTranslateTransformPosition both
 * address child index 2, which is the TranslateTransform only when the element's RenderTransform
 * is built like the group GetTransformGroupForXYOffset returns.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public class FavoriteChannelTransitionHelper
    {
        /// <summary>
        /// Children apply in order, so scaling comes before the translation and the X/Y offsets are
        /// not scaled. The rotate stays at 0 but keeps the translate at index 2.
        /// </summary>
        public static TransformGroup GetTransformGroupForXYOffset(double X, double Y, double scaleX, double scaleY)
        {
            TranslateTransform translateTransform = new TranslateTransform();
            translateTransform.X = X;
            translateTransform.Y = Y;

            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = 0.0;

            ScaleTransform scaleTransform = new ScaleTransform();
            scaleTransform.ScaleX = scaleX;
            scaleTransform.ScaleY = scaleY;

            TransformGroup group = new TransformGroup();
            group.Children.Add(scaleTransform);
            group.Children.Add(rotateTransform);
            group.Children.Add(translateTransform);

            return group;
        }

        /// <summary>
        /// Sets only To values, so each axis starts from its current offset. Easing adds 500 ms (a
        /// period of 300 becomes 800 ms), gives X an elastic overshoot with 2 oscillations and lets
        /// Y ease out with power 4. With autoReverse the element plays back to where it started.
        /// The caller must Begin the returned storyboard.
        /// </summary>
        public static Storyboard BuildTranslateTransformTransition(UIElement element, Point newLocation, int period, bool autoReverse, bool easing)
        {
            ElasticEase xEasingFunction = null;
            PowerEase yEasingFunction = null;

            if (easing)
            {
                xEasingFunction = new ElasticEase();
                xEasingFunction.EasingMode = EasingMode.EaseOut;
                xEasingFunction.Oscillations = 2;
                xEasingFunction.Springiness = 6;

                yEasingFunction = new PowerEase();
                yEasingFunction.EasingMode = EasingMode.EaseOut;
                yEasingFunction.Power = 4;

                period += 500;
            }

            Duration translateDuration = new Duration(TimeSpan.FromMilliseconds(period));
            // Create a DoubleAnimation for the translate transform's X property.
            DoubleAnimation translateToX = new DoubleAnimation();

            translateToX.To = newLocation.X;
            translateToX.Duration = translateDuration;
            if (easing)
            {
                translateToX.EasingFunction = xEasingFunction;
            }

            // Set the element as the animation target.
            Storyboard.SetTarget(translateToX, element);
            
            // Set the property to animate as the translate transform's X property.
            Storyboard.SetTargetProperty(
                translateToX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));

            // Create a DoubleAnimation for the translate transform's Y property.
            DoubleAnimation translateToY = new DoubleAnimation();
            translateToY.To = newLocation.Y;
            translateToY.Duration = translateDuration;
            if (easing)
            {
                translateToY.EasingFunction = yEasingFunction;
            }

            // Set the element as the animation target.
            Storyboard.SetTarget(translateToY, element);

            // Set the property to animate as the translate transfor's Y property.
            Storyboard.SetTargetProperty(translateToY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));

            Storyboard doTransition = new Storyboard();
            doTransition.AutoReverse = autoReverse;
            // The storyboard lasts as long as its children; a shorter duration would cut the
            // animations off.
            doTransition.Duration = translateDuration;
            doTransition.Children.Add(translateToX);
            doTransition.Children.Add(translateToY);

            return doTransition;
        }

        /// <summary>
        /// Reads the current offset, including a value an animation has set. It fails if
        /// RenderTransform is not a group with a TranslateTransform at index 2.
        /// </summary>
        public static Point GetTranslateTransformPosition(UIElement element)
        {
            return new Point((((element.RenderTransform as TransformGroup).Children[2] as TranslateTransform).X), ((element.RenderTransform as TransformGroup).Children[2] as TranslateTransform).Y);
        }

    }
}
