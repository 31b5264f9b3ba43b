using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteScreenPanel
{
  /// <summary>
  /// Static helpers for panels whose RenderTransform is a TransformGroup laid out as scale, rotate,
  /// translate; the translate must stay at index 2 because the storyboard paths and the position
  /// reader address it by that index.
  /// </summary>
  public class TransitionHelper
  {
    /// <summary>
    /// Returns a TransformGroup object that can be assigned to the RenderTransform property
    ///  of a UIElement. The method takes in values for how the object should be initialy translated
    ///  on screen and how it should be scaled.
    /// 
    ///  A transform group is used to encapsulate all transforms that will occur on animation.
    ///  All animations will perform the following transforms in this order:
    /// 
    ///  1. Scale X and Y from Origin
    ///  2. Rotate from Origin
    ///  3. Translate X and Y
    /// </summary>
    /// <param name="X">The translation X value.</param>
    /// <param name="Y">The translation Y value.</param>
    /// <param name="scaleX">The scale X value.</param>
    /// <param name="scaleY">The scale Y value.</param>
    /// <returns></returns>
    public static TransformGroup GetTransformGroupForXYOffset(double X, double Y, double scaleX, double scaleY)
    {
      // The translate transform will be used to animate the position of the element.
      TranslateTransform translateTransform = new TranslateTransform { X = X, Y = Y };

      // The rotation starts at zero and is kept only so the group has three children in a fixed
      // order.
      RotateTransform rotateTransform = new RotateTransform { Angle = 0 };

      // The scale transformation uses the given scale values.
      ScaleTransform scaleTransform = new ScaleTransform { ScaleX = scaleX, ScaleY = scaleY };

      // Create the TransformationGroup that will be the RenderTransform.
      TransformGroup transformGroup = new TransformGroup();
      // The order of these three Add calls sets the child indices; moving the translate away from
      // index 2 breaks BuildTranslateTransformTransition and GetTranslateTransformPosition.
      transformGroup.Children.Add(scaleTransform);
      transformGroup.Children.Add(rotateTransform);
      transformGroup.Children.Add(translateTransform);

      return transformGroup;
    }


    /// <summary>
    /// Builds a storyboard that will translate an element to the newLocation point. The storyboard
    /// has an option to autoreverse, which will translate the element back to it's original location
    /// and it has an option to use an ElasticEaseOut on the TranslateTransform X and Y animation
    /// values to give the transition a 'bounce' when it ends.
    /// </summary>
    /// <param name="element">The UIELement instance to translate.</param>
    /// <param name="newLocation">The Point instance where the element should be translated.</param>
    /// <param name="period">The Duration period in milliseconds for the Storyboard.</param>
    /// <param name="autoReverse">A value that indicates if the Storyboard should reverse the 
    /// translate transform animation.</param>
    /// <param name="easing">A value that indicates if the Storyboard should play an elastic ease
    /// animation after translating the element to the newLocation point.</param>
    /// <returns>A Storyboard instance.</returns>
    public static Storyboard BuildTranslateTransformTransition(UIElement element, Point newLocation, 
      int period, bool autoReverse, bool easing)
    {
      // If easing is enabled create the ElasticEaseOut animation to apply to the XY animations.
      ElasticEase xElasticEase = null;
      PowerEase yPowerEase = null;
      if(easing)
      {
        // X gets an elastic ease with two springy oscillations while Y gets a plain power ease, so
        // only horizontal motion bounces.
        xElasticEase = new ElasticEase { EasingMode = EasingMode.EaseOut, Oscillations = 2, Springiness = 6 };
        yPowerEase = new PowerEase { EasingMode = EasingMode.EaseOut, Power = 4 };

        // To prevent the second phase of the animation from finishing early increase the period
        // to allow the animation a set amount of time. (Need to give the storyboard extra time).
        period += 500; 
      }

      // Determine the duration of the animations using the period argument.
      Duration duration = new Duration(TimeSpan.FromMilliseconds(period));

      // Create the X Coordinate Animation.
      DoubleAnimation xTransitionAnimation = new DoubleAnimation { To = newLocation.X, Duration = duration };
      // Without easing the animations run linearly over the unpadded period.
      if (easing)
      {
        xTransitionAnimation.EasingFunction = xElasticEase;
      }
      Storyboard.SetTarget(xTransitionAnimation, element);
      // The path reaches the TranslateTransform at index 2 of the group, so the element must
      // already carry a group from GetTransformGroupForXYOffset or the storyboard fails to resolve
      // its target when it begins.
      Storyboard.SetTargetProperty(xTransitionAnimation, 
        new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));

      // Create the Y Coordinate Animation.
      DoubleAnimation yTransitionAnimation = new DoubleAnimation { To = newLocation.Y, Duration = duration };
      if (easing)
      {
        yTransitionAnimation.EasingFunction = yPowerEase;
      }
      Storyboard.SetTarget(yTransitionAnimation, element);
      Storyboard.SetTargetProperty(yTransitionAnimation,
        new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));

      // Create the Storyboard to hold the child animations.
      Storyboard transitionStoryboard = new Storyboard { AutoReverse = autoReverse, Duration = duration };
      transitionStoryboard.Children.Add(xTransitionAnimation);
      transitionStoryboard.Children.Add(yTransitionAnimation);

      return transitionStoryboard;
    }

    /// <summary>
    /// Returns a Point instance that can be used to reflect the translate transform's X and Y
    /// values in the TransformGroup, which is the UIElement's RenderTransform property. Use this
    /// method to determine where a UIElement is located on the Canvas after being translated on the
    /// X and Y axis.
    /// </summary>
    /// <param name="element">The UIElement to resolve the translate transform X and Y values for.</param>
    /// <returns>A Point instance with the X and Y values of the TranslateTransform located in the
    /// Element's RenderTransform TransformGroup instance.</returns>
    public static Point GetTranslateTransformPosition(UIElement element)
    {
      // Throws if RenderTransform is not a TransformGroup or child 2 is not a TranslateTransform,
      // since both casts are used without checks.
      return new Point(((element.RenderTransform as TransformGroup).Children[2] as TranslateTransform).X,
        ((element.RenderTransform as TransformGroup).Children[2] as TranslateTransform).Y);
    }
  }
}
