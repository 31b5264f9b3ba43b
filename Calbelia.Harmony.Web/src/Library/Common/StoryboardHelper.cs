/*
 * Fetches storyboards from application resources and binds their animations to elements. A
 * resource already stored as a Storyboard is returned as is. A XAML string is parsed, and each
 * child timeline's target name is resolved to the shared horizon planet, an atmosphere element
 * under the root visual, a named child of the parent, or the parent itself. Before each target is
 * bound, CreateTransforms rebuilds its RenderTransform into a fixed group of scale, skew, rotate
 * and translate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Calbelia.Harmony.Web.Library.Common
{
	public class StoryboardHelper
	{
		public const string PageHorizon = "Page_Horizon";
		public const string HorizonPlanet = "Horizon_Planet";

		/// <summary>
		/// Cached after the first successful lookup. A failed lookup leaves it null, so the search
		/// repeats on the next call.
		/// </summary>
		private static DependencyObject m_HorizonPlanet;

		public static Storyboard GetCustomStoryboard(string storyboardKey, FrameworkElement parent)
		{
			object obj = Application.Current.Resources[storyboardKey];
			// Stays null when the key is missing or holds some other type, and that null is
			// returned.
			Storyboard storyboard = null;
			if (obj is Storyboard)
			{
				storyboard = obj as Storyboard;
			}
			else if (obj is string)
			{
				// Parsing the string on each call yields a new storyboard, so each caller gets
				// timelines bound to its own parent.
				storyboard = XamlReader.Load((string)obj) as Storyboard;
				foreach (Timeline child in storyboard.Children)
				{
					DependencyObject target = null;
					string targetName = child.GetValue(Storyboard.TargetNameProperty) as string;
					// The two shared names match case-insensitively; for example, "horizon_planet"
					// and "HORIZON_ATMOSPHERE_1" both take the shared paths.
					if (targetName != null && targetName.ToLower() == HorizonPlanet.ToLower())
					{
						target = GetHorizonPlanet();
					}
					else if (targetName != null && targetName.ToLower().StartsWith("horizon_atmosphere_"))
					{
						target = GetAtmosphere(targetName);
					}
					else if (targetName != null)
					{
						object foundTarget = parent.GetNamedImmediateChild(targetName);
						if (foundTarget != null && foundTarget is DependencyObject)
						{
							target = (DependencyObject)foundTarget;
						}
					}
					else
					{
						// A timeline with no target name animates the parent itself.
						target = parent;
					}

					// Any name that resolves to nothing makes the whole load fail.
					if (target == null)
					{
						throw new ArgumentException(string.Format("Unable to find target {0} for storyboard {1}", targetName, storyboardKey));
					}

					// The transform group is built before the timeline is bound, so the four
					// standard transforms already exist on the target.
					CreateTransforms((FrameworkElement)target);

					Storyboard.SetTarget(child, target);
				}
			}
			return storyboard;
		}

		/// <summary>
		/// Unlike the planet, atmosphere lookups are not cached. The result is null when the root
		/// visual is not a FrameworkElement or has no child with that name.
		/// </summary>
		private static DependencyObject GetAtmosphere(string atmosphereName)
		{
			FrameworkElement rootVisual = Application.Current.RootVisual as FrameworkElement;
			DependencyObject horizonAtmosphere = null;
			if (rootVisual != null)
			{
				object foundTarget = rootVisual.GetNamedImmediateChild(atmosphereName);
				if (foundTarget != null)
				{
					horizonAtmosphere = (DependencyObject)foundTarget;
				}
			}

			return horizonAtmosphere;
		}

		private static DependencyObject GetHorizonPlanet()
		{
			if (m_HorizonPlanet != null)
			{
				return m_HorizonPlanet;
			}

			FrameworkElement rootVisual = Application.Current.RootVisual as FrameworkElement;
			if (rootVisual != null)
			{
				object foundTarget = rootVisual.GetNamedImmediateChild(HorizonPlanet);
				if (foundTarget != null)
				{
					m_HorizonPlanet = (DependencyObject)foundTarget;
				}
			}

			return m_HorizonPlanet;
		}

		/// <summary>
		/// Rebuilds the element's RenderTransform as a new TransformGroup whose first four children
		/// are scale, skew, rotate and translate, in that order. Existing transforms of those kinds
		/// are reused, and any other transforms are appended after them.
		/// </summary>
		public static void CreateTransforms(UIElement element)
		{
			ScaleTransform scaleTransform = null;
			SkewTransform skewTransform = null;
			RotateTransform rotateTransform = null;
			TranslateTransform translateTransform = null;

			List<Transform> otherTransforms = new List<Transform>();

			TransformGroup transform = new TransformGroup();

			if (element.RenderTransform != null && element.RenderTransform is TransformGroup)
			{
				foreach (Transform childTransform in ((TransformGroup)element.RenderTransform).Children)
				{
					// If a group holds two transforms of the same kind, the last one wins and the
					// earlier one is dropped.
					if (childTransform is ScaleTransform)
					{
						scaleTransform = (ScaleTransform)childTransform;
					}
					else if (childTransform is SkewTransform)
					{
						skewTransform = (SkewTransform)childTransform;
					}
					else if (childTransform is RotateTransform)
					{
						rotateTransform = (RotateTransform)childTransform;
					}
					else if (childTransform is TranslateTransform)
					{
						translateTransform = (TranslateTransform)childTransform;
					}
					else
					{
						otherTransforms.Add(childTransform);
					}
				}
			}
			else if (element.RenderTransform != null)
			{
				// A single transform that is not a group is kept only as an extra. For example, a
				// lone RotateTransform becomes [new Scale, new Skew, new Rotate, new Translate,
				// original Rotate].
				otherTransforms.Add(element.RenderTransform);
			}

			transform.Children.Add(scaleTransform ?? new ScaleTransform());
			transform.Children.Add(skewTransform ?? new SkewTransform());
			transform.Children.Add(rotateTransform ?? new RotateTransform());
			transform.Children.Add(translateTransform ?? new TranslateTransform());

			foreach (Transform otherTransform in otherTransforms)
			{
				transform.Children.Add(otherTransform);
			}

			element.RenderTransform = transform;

		}
	}
}
