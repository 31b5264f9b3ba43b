/*
 * Translates styling in both directions between the CSS computed style of an HTML element and the
 * style properties of a rich-text element. A static table pairs each element style property with
 * one or more CSS properties and two delegates: apply (CSS to element) and compute (element to
 * CSS). ApplyComputedStyle walks an HTML element's computed style, looks up the mapping for each
 * CSS key and runs its apply step. ComputeStyle walks the style entries set on an element, looks
 * up the mapping by style property and writes CSS values back. CSS lengths are converted to pixels
 * at 96 per inch, and compute always writes pixel lengths, so a round trip keeps sizes but not
 * their original units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using C1.Silverlight.RichTextBox;

namespace C1.Silverlight.RichTextBox.Documents
{
	internal class HtmlStyleFilter
	{
		/// <summary>
		/// Filled once by the static constructor and only read afterwards. In the shown table no
		/// CSS property and no style property appears in more than one mapping, so the first-match
		/// lookups below are unambiguous.
		/// </summary>
		private static List<StyleMapping> _styleMappings;

		/// <summary>
		/// The border style CSS properties appear in no mapping, so they never select a mapping on
		/// their own. ApplyBorderThickness reads them directly.
		/// </summary>
		static HtmlStyleFilter()
		{
			// Setup the css.
			var styleMappings = new List<StyleMapping>
			{
				Identity<FontFamily>(C1TextElement.FontFamilyProperty, CssProperty.FontFamily),
				Identity<FontStyle>(C1TextElement.FontStyleProperty, CssProperty.FontStyle),
				Mapping(C1TextElement.FontWeightProperty, CssProperty.FontWeight, ApplyFontWeight),
				AbsoluteLengthMapping(C1TextElement.FontSizeProperty, CssProperty.FontSize, ApplyFontSize),
				Identity<C1TextDecorationCollection>(C1TextElement.TextDecorationsProperty, CssProperty.TextDecoration),
				Identity<Brush>(C1TextElement.ForegroundProperty, CssProperty.Color),
				new StyleMapping(
					C1TextElement.BackgroundProperty,
					new[] { CssProperty.BackgroundColor, CssProperty.BackgroundImage },
					ApplyBackground,
					ComputeBackground),
				Identity<Brush>(
					C1TextElement.BorderBrushProperty,
					CssProperty.BorderLeftColor, CssProperty.BorderTopColor, CssProperty.BorderRightColor, CssProperty.BorderBottomColor),
				ThicknessMap(C1TextElement.MarginProperty, 
					CssProperty.MarginLeft, CssProperty.MarginTop, CssProperty.MarginRight, CssProperty.MarginBottom),
				ThicknessMap(C1TextElement.PaddingProperty, 
					CssProperty.PaddingLeft, CssProperty.PaddingTop, CssProperty.PaddingRight, CssProperty.PaddingBottom),
				new StyleMapping(
					C1TextElement.BorderThicknessProperty,
					new[] { CssProperty.BorderLeftWidth, CssProperty.BorderTopWidth, CssProperty.BorderRightWidth, CssProperty.BorderBottomWidth },
					ApplyBorderThickness,
					ComputeBorderThickness),
				CornerRadiusMap(),
				Identity<Cursor>(C1TextElement.CursorProperty, CssProperty.Cursor),
				Identity<C1VerticalAlignment>(C1TextElement.VerticalAlignmentProperty, CssProperty.VerticalAlign),
				Mapping(C1TextElement.LineHeightProperty, CssProperty.LineHeight, ApplyLineHeight),
				new StyleMapping(
					C1TextElement.VisibilityProperty,
					new[] { CssProperty.Visibility, CssProperty.Display },
					ApplyVisibility,
					ComputeVisibility),
				Identity<C1TextAlignment>(C1Block.TextAlignmentProperty, CssProperty.TextAlign),
				AbsoluteLengthMapping(C1Block.TextIndentProperty, CssProperty.TextIndent, ApplyTextIndent),
				Identity<TextMarkerStyle>(C1List.MarkerStyleProperty, CssProperty.ListStyleType), 
				new StyleMapping(
					C1List.MarkerImageProperty,
					new[] { CssProperty.ListStyleImage },
					ApplyMarkerImage,
					ComputeMarkerImage),
				new StyleMapping(
					C1Table.BorderSpacingProperty,
					new[] { CssProperty.BorderSpacing },
					ApplyBorderSpacing,
					ComputeBorderSpacing),
				Identity<bool>(C1Table.BorderCollapseProperty, CssProperty.BorderCollapse),
				Identity<string>(HtmlFilter.WhitespaceProperty, CssProperty.Whitespace),
				LengthMapping(C1TextElement.WidthProperty, CssProperty.Width),
				LengthMapping(C1TextElement.HeightProperty, CssProperty.Height),
				Identity<bool>(C1TextElement.IsEditableProperty, CssProperty.C1Editable),
				Identity<PageBreak>(C1Block.PageBreakBeforeProperty, CssProperty.PageBreakBefore), 
				Identity<PageBreak>(C1Block.PageBreakAfterProperty, CssProperty.PageBreakAfter),
			}; 
			_styleMappings = styleMappings; 
		}

		/// <summary>
		/// Linear search over every CSS property of every mapping. Returns null for CSS properties
		/// the table does not map, and callers skip those entries.
		/// </summary>
		public static StyleMapping FindMapping(CssProperty property)
		{
			foreach (var mapping in _styleMappings)
			{
				foreach (var p in mapping.CssProperties)
				{
					if (p == property)
					{
						return mapping;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A mapping that covers several CSS properties, such as the four margins, runs once for
		/// each of those keys that is present. Each run rebuilds the whole value from all of its
		/// sides, so repeated runs give the same result.
		/// </summary>
		public static void ApplyComputedStyle(C1HtmlElement htmlElement, C1TextElement element)
		{
			foreach (KeyValuePair<CssProperty, Object> kvp in htmlElement.ComputedStyle)
			{
				var mapping = FindMapping(kvp.Key);
				if (mapping != null)
				{
					mapping.Apply(htmlElement, element);
				}
			}
		}

		/// <summary>
		/// The mapping is chosen by style property, so only properties explicitly present in
		/// element.Style produce CSS entries.
		/// </summary>
		public static void ComputeStyle(C1TextElement element, C1HtmlElement htmlElement)
		{
			foreach (var kv in element.Style)
			{
				var mapping = _styleMappings.FirstOrDefault(m => m.StyleProperty == kv.Key);
				if (mapping != null)
				{
					mapping.Compute(element, htmlElement);
				}
			}
		}

		/// <summary>
		/// Pairs a custom apply step with a compute step that copies the stored style value
		/// unchanged into the single CSS entry.
		/// </summary>
		private static StyleMapping Mapping(StyleProperty styleProperty, CssProperty cssProperty, Action<C1HtmlElement, C1TextElement> apply)
		{
			return new StyleMapping(styleProperty, new[] { cssProperty }, apply, IdentityCompute(styleProperty, cssProperty));
		}

		/// <summary>
		/// The compute step wraps a plain Double as a pixel length, so FontSize 16 becomes 16px.
		/// Any other stored value is copied unchanged.
		/// </summary>
		private static StyleMapping AbsoluteLengthMapping(StyleProperty styleProperty, CssProperty cssProperty, Action<C1HtmlElement, C1TextElement> apply)
		{
			return new StyleMapping(styleProperty, new[] { cssProperty }, apply, (el, hEl) => 
			{
				Object value;
				if (el.Style.TryGetValue(styleProperty, out value))
				{
					if (value is Double)
					{
						value = new C1CssLength((Double)value, C1CssUnit.Px);
					}

					hEl.ComputedStyle[cssProperty] = value;
				}
			}); 
		}

		/// <summary>
		/// The apply step copies only values assignable to T, and copies null only when T is a
		/// reference type. Values of any other type are skipped. With several CSS properties, every
		/// present side sets the same style property in the order listed, so for border colours the
		/// bottom colour wins when all four sides are set.
		/// </summary>
		private static StyleMapping Identity<T>(StyleProperty styleProperty, params CssProperty[] cssProperties)
		{
			return new StyleMapping(styleProperty, cssProperties,
				(hEl, el) =>
				{
					Object value;
					foreach (var p in cssProperties)
					{
						if (hEl.TryGetStyleValue(p, out value))
						{
							if ((value == null && !typeof(T).IsValueType) || (value != null && typeof(T).IsAssignableFrom(value.GetType())))
							{
								el.InternalSetValue<T>(styleProperty, (T)value);
							}
						}
					}
				},
				IdentityCompute(styleProperty, cssProperties));
		}
		
		/// <summary>
		/// Writes the same style value to every listed CSS property. A single border brush
		/// therefore fills all four border colour entries.
		/// </summary>
		private static Action<C1TextElement, C1HtmlElement> IdentityCompute(StyleProperty styleProperty, params CssProperty[] cssProperties)
		{
			return (el, hEl) => 
			{
				Object value;
				if (el.Style.TryGetValue(styleProperty, out value))
				{
					foreach (var p in cssProperties)
					{
						hEl.ComputedStyle[p] = value;
					}
				}
			};
		}

		/// <summary>
		/// On apply, percentages are kept as percent lengths and every other unit becomes rounded
		/// pixels. On compute, only pixel and percent unit types produce a CSS entry, and other
		/// unit types leave the CSS style untouched.
		/// </summary>
		private static StyleMapping LengthMapping(StyleProperty styleProperty, CssProperty cssProperty)
		{
			return new StyleMapping(
				styleProperty, 
				new[] { cssProperty },
				(hEl, el) =>
				{
					Object value;
					if (hEl.TryGetStyleValue(cssProperty, out value) && value is C1CssLength)
					{
						var cssLength = (C1CssLength)value;
						el.InternalSetValue<C1Length>(styleProperty, 
							cssLength.Unit == C1CssUnit.Percent 
								? new C1Length(cssLength.Value, C1LengthUnitType.Percent)
								: new C1Length(ComputeLength(el, cssLength))
						);
					}
				},
				(el, hEl) =>
				{
					Object value;
					if (el.Style.TryGetValue(styleProperty, out value) && value is C1Length)
					{
						var length = (C1Length)value;
						switch (length.UnitType)
						{
							case C1LengthUnitType.Pixel:
								hEl.ComputedStyle[cssProperty] = new C1CssLength(length.Value, C1CssUnit.Px);
								break;
							
							case C1LengthUnitType.Percent:
								hEl.ComputedStyle[cssProperty] = new C1CssLength(length.Value, C1CssUnit.Percent);
								break;
						}
					}
				}); 
		}

		/// <summary>
		/// On apply, a side without a CSS length stays 0. On compute, nothing is written unless the
		/// thickness is explicitly set in element.Style, and then all four sides are written as
		/// pixels.
		/// </summary>
		private static StyleMapping ThicknessMap(StyleProperty prop, CssProperty left, CssProperty top, CssProperty right, CssProperty bottom)
		{
			return new StyleMapping(
				prop, 
				new[] { left, top, right, bottom }, 
				(hEl, el) => 
				{
					var thickness = GetThickness(hEl, el, left, top, right, bottom);
					el.InternalSetValue<Thickness>(prop, thickness);
				},
				(el, hEl) => 
				{
					if (!el.Style.ContainsKey(prop))
					{
						return;
					}
					
					var thickness = el.GetValue<Thickness>(prop);
					SetThickness(thickness, hEl, left, top, right, bottom);
				});
		}

		private static void SetThickness(Thickness thickness, C1HtmlElement hEl, CssProperty left, CssProperty top, CssProperty right, CssProperty bottom)
		{
			hEl.ComputedStyle[left] = new C1CssLength(thickness.Left, C1CssUnit.Px);
			hEl.ComputedStyle[top] = new C1CssLength(thickness.Top, C1CssUnit.Px);
			hEl.ComputedStyle[right] = new C1CssLength(thickness.Right, C1CssUnit.Px);
			hEl.ComputedStyle[bottom] = new C1CssLength(thickness.Bottom, C1CssUnit.Px);
		}

		/// <summary>
		/// Each side is read independently. Missing sides, and sides holding non-length values,
		/// stay at 0.
		/// </summary>
		private static Thickness GetThickness(C1HtmlElement hEl, C1TextElement el, CssProperty left, CssProperty top, CssProperty right, CssProperty bottom)
		{
			Thickness thickness = new Thickness();
			Object value;
			
			if (hEl.TryGetStyleValue(left, out value) && value is C1CssLength)
			{
				thickness.Left = ComputeLength(el, (C1CssLength)value);
			}
			
			if (hEl.TryGetStyleValue(top, out value) && value is C1CssLength)
			{
				thickness.Top = ComputeLength(el, (C1CssLength)value);
			}
			
			if (hEl.TryGetStyleValue(right, out value) && value is C1CssLength)
			{
				thickness.Right = ComputeLength(el, (C1CssLength)value);
			}
			
			if (hEl.TryGetStyleValue(bottom, out value) && value is C1CssLength)
			{
				thickness.Bottom = ComputeLength(el, (C1CssLength)value);
			}

			return thickness;
		}

		/// <summary>
		/// Uses the same pattern as ThicknessMap, but for the four corner radii of
		/// CornerRadiusProperty.
		/// </summary>
		private static StyleMapping CornerRadiusMap()
		{
			var bottomLeft = CssProperty.BorderBottomLeftRadius;
			var topLeft = CssProperty.BorderTopLeftRadius;
			var topRight = CssProperty.BorderTopRightRadius;
			var bottomRight = CssProperty.BorderBottomRightRadius;

			return new StyleMapping(
				C1TextElement.CornerRadiusProperty, 
				new[] { bottomLeft, topLeft, topRight, bottomRight }, 
				(hEl, el) => 
				{
					CornerRadius cornerRadius = new CornerRadius();
					Object value;
					
					if (hEl.TryGetStyleValue(bottomLeft, out value) && value is C1CssLength)
					{
						cornerRadius.BottomLeft = ComputeLength(el, (C1CssLength)value);
					}

					if (hEl.TryGetStyleValue(topLeft, out value) && value is C1CssLength)
					{
						cornerRadius.TopLeft = ComputeLength(el, (C1CssLength)value);
					}
					
					if (hEl.TryGetStyleValue(topRight, out value) && value is C1CssLength)
					{
						cornerRadius.TopRight = ComputeLength(el, (C1CssLength)value);
					}

					if (hEl.TryGetStyleValue(bottomRight, out value) && value is C1CssLength)
					{
						cornerRadius.BottomRight = ComputeLength(el, (C1CssLength)value);
					}
					
					el.InternalSetValue(C1TextElement.CornerRadiusProperty, cornerRadius);
				}, 
				(el, hEl) => 
				{
					if (!el.Style.ContainsKey(C1TextElement.CornerRadiusProperty))
					{
						return;
					}
					
					// Reads the element's CornerRadius property, rather than the raw style entry.
					var cornerRadius = el.CornerRadius;
					hEl.ComputedStyle[bottomLeft] = new C1CssLength(cornerRadius.BottomLeft, C1CssUnit.Px);
					hEl.ComputedStyle[topLeft] = new C1CssLength(cornerRadius.TopLeft, C1CssUnit.Px);
					hEl.ComputedStyle[topRight] = new C1CssLength(cornerRadius.TopRight, C1CssUnit.Px);
					hEl.ComputedStyle[bottomRight] = new C1CssLength(cornerRadius.BottomRight, C1CssUnit.Px);
				});
		}

		/// <summary>
		/// Follows CSS rules: a border side whose style is missing, "none" or "hidden" gets width
		/// 0. For example, border-left-width 2px with no border-left-style yields a left thickness
		/// of 0.
		/// </summary>
		private static void ApplyBorderThickness(C1HtmlElement hEl, C1TextElement el)
		{
			Object value;
			var thickness = GetThickness(hEl, el, CssProperty.BorderLeftWidth, CssProperty.BorderTopWidth, CssProperty.BorderRightWidth, CssProperty.BorderBottomWidth);

			// This lambda writes into the shared value local. The brush logic below reuses that
			// local only through fresh TryGetStyleValue calls.
			Func<CssProperty, bool> resetSide = (prop) => {
				return !hEl.TryGetStyleValue(prop, out value)
					|| "none".Equals(value)
					|| "hidden".Equals(value);
			};

			if (resetSide(CssProperty.BorderLeftStyle))
			{
				thickness.Left = 0;
			}
			if (resetSide(CssProperty.BorderTopStyle))
			{
				thickness.Top = 0;
			}
			if (resetSide(CssProperty.BorderRightStyle))
			{
				thickness.Right = 0;
			}
			if (resetSide(CssProperty.BorderBottomStyle))
			{
				thickness.Bottom = 0;
			}

			el.InternalSetValue<Thickness>(C1TextElement.BorderThicknessProperty, thickness);

			// Only the left colour is checked. Without it, the brush falls back to the CSS color
			// when that is a Brush, and otherwise to the element's current foreground.
			if (!hEl.TryGetStyleValue(CssProperty.BorderLeftColor, out value))
			{
				el.InternalSetValue<Brush>(C1TextElement.BorderBrushProperty, hEl.TryGetStyleValue(CssProperty.Color, out value) && value is Brush ? (Brush)value : el.Foreground);
			}
		}

		private static void ComputeBorderThickness(C1TextElement element, C1HtmlElement htmlElement)
		{
			var thickness = element.BorderThickness;
			SetThickness(thickness, htmlElement, CssProperty.BorderLeftWidth, CssProperty.BorderTopWidth, CssProperty.BorderRightWidth, CssProperty.BorderBottomWidth);
			// Every side is marked "solid" so that applying this style again does not zero the
			// widths through the reset rule in ApplyBorderThickness.
			htmlElement.ComputedStyle[CssProperty.BorderLeftStyle] = htmlElement.ComputedStyle[CssProperty.BorderTopStyle] = htmlElement.ComputedStyle[CssProperty.BorderRightStyle] = htmlElement.ComputedStyle[CssProperty.BorderBottomStyle] = "solid";
		}

		/// <summary>
		/// "lighter" and "bolder" are resolved against the element's current FontWeight, so the
		/// result depends on the weight the element already has. Values that are not a FontWeight
		/// after this step are ignored.
		/// </summary>
		private static void ApplyFontWeight(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.FontWeight, out value))
			{
				if ("lighter".Equals(value))
				{
					value = TextHelper.Lighter(element.FontWeight);
				}
				else if ("bolder".Equals(value))
				{
					value = TextHelper.Bolder(element.FontWeight);
				}
				
				if (value is FontWeight)
				{
					element.InternalSetValue<FontWeight>(C1TextElement.FontWeightProperty, (FontWeight)value);
				}
			}
		}
		
		/// <summary>
		/// Relative values are computed from the element's current size. At 12, "smaller" gives 10,
		/// 150% gives 18 and 2em gives 24. This path uses the unrounded conversion, so font sizes
		/// can be fractional.
		/// </summary>
		private static void ApplyFontSize(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.FontSize, out value))
			{
				if ("smaller".Equals(value))
				{
					value = element.FontSize - 2;
				}
				else if ("larger".Equals(value))
				{
					value = element.FontSize + 2;
				}
				else if (value is C1CssLength)
				{
					C1CssLength length = (C1CssLength)value;
					value = length.Unit == C1CssUnit.Percent 
						? element.FontSize * (length.Value / 100)
						: ComputeLengthUnrounded(element, length);
				}

				if (value is Double)
				{
					element.InternalSetValue<Double>(C1TextElement.FontSizeProperty, (Double)value);
				}
			}
		}

		private static void ApplyTextIndent(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.TextIndent, out value) && value is C1CssLength)
			{
				element.InternalSetValue<Double>(C1Block.TextIndentProperty, ComputeLength(element, (C1CssLength)value));
			}
		}

		/// <summary>
		/// The background colour is resolved first because it also serves as the fallback for a
		/// failed image.
		/// </summary>
		private static void ApplyBackground(C1HtmlElement htmlElement, C1TextElement element)
		{
			Brush backgroundColor = null;
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.BackgroundColor, out value))
			{
				backgroundColor = value as Brush;
			}
			if (htmlElement.TryGetStyleValue(CssProperty.BackgroundImage, out value) && value is Uri)
			{
				Uri uri = ResolveUri(htmlElement, (Uri)value); 
				var brush = new ImageBrush { ImageSource = new BitmapImage(uri) };
				// Reverts to the colour only if this brush is still the element's background, so a
				// background assigned later is not overwritten.
				brush.ImageFailed += (a, b) =>
				{
					if (element.Background == brush)
						element.InternalSetValue<Brush>(C1TextElement.BackgroundProperty, backgroundColor);
				};
				element.InternalSetValue<ImageBrush>(C1TextElement.BackgroundProperty, brush);
			}
			else
			{
				// Without an image URI, the background is set to the colour, which is null when
				// the CSS colour is missing or is not a Brush.
				element.InternalSetValue<Brush>(C1TextElement.BackgroundProperty, backgroundColor);
			}
		}

		/// <summary>
		/// Only solid colours and bitmap image brushes with a source URI are written back. Any
		/// other brush produces no CSS entry.
		/// </summary>
		private static void ComputeBackground(C1TextElement element, C1HtmlElement htmlElement)
		{
			Brush brush = element.Background;
			
			if (brush is SolidColorBrush)
			{
				htmlElement.ComputedStyle[CssProperty.BackgroundColor] = brush;
			}
			else if (brush is ImageBrush)
			{
				var image = ((ImageBrush)brush).ImageSource as BitmapImage;
				if (image != null && image.UriSource != null)
				{
					htmlElement.ComputedStyle[CssProperty.BackgroundImage] = image.UriSource;
				} 
			}
		}

		private static void ApplyMarkerImage(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.ListStyleImage, out value) && value is Uri)
			{
				var uri = ResolveUri(htmlElement, (Uri)value);
				element.InternalSetValue(C1List.MarkerImageProperty, new BitmapImage(uri));
			}
		}

		private static void ComputeMarkerImage(C1TextElement element, C1HtmlElement htmlElement)
		{
			var imageSource = element.GetValue<BitmapSource>(C1List.MarkerImageProperty);
			var image = imageSource as BitmapImage;

			if (image != null && image.UriSource != null)
			{
				htmlElement.ComputedStyle[CssProperty.ListStyleImage] = image.UriSource;
			}
		}

		/// <summary>
		/// Line height is stored as a multiple of the font size. A plain number is kept as is, 150%
		/// becomes 1.5, and 18px at font size 12 becomes 1.5. When the length or the font size is
		/// not positive, value stays a C1CssLength and nothing is set.
		/// </summary>
		private static void ApplyLineHeight(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			
			if (htmlElement.TryGetStyleValue(CssProperty.LineHeight, out value))
			{
				if (value is C1CssLength)
				{
					var cssLength = (C1CssLength)value;
					if (cssLength.Unit == C1CssUnit.Number)
					{
						value = cssLength.Value;
					}
					else if (cssLength.Unit == C1CssUnit.Percent)
					{
						value = cssLength.Value / 100;
					}
					else
					{
						var length = ComputeLength(element, cssLength);
						if (length > 0 && element.FontSize > 0)
						{
							value = length / element.FontSize;
						}
					}
				}

				if (value is Double)
				{
					element.InternalSetValue<Double>(C1TextElement.LineHeightProperty, (Double)value);
				}
			}
		}

		/// <summary>
		/// The display check runs second, so display "none" overrides a hidden visibility with
		/// Collapsed. Neither check ever sets the element back to visible.
		/// </summary>
		private static void ApplyVisibility(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.Visibility, out value))
			{
				if (!"visible".Equals(value))
				{
					element.InternalSetValue<C1Visibility>(C1TextElement.VisibilityProperty, C1Visibility.Hidden);
				}
			}
			if (htmlElement.TryGetStyleValue(CssProperty.Display, out value))
			{
				if ("none".Equals(value))
				{
					element.InternalSetValue<C1Visibility>(C1TextElement.VisibilityProperty, C1Visibility.Collapsed);
				}
			}
		}

		/// <summary>
		/// Visible elements produce no CSS entry.
		/// </summary>
		private static void ComputeVisibility(C1TextElement element, C1HtmlElement htmlElement)
		{
			switch (element.Visibility)
			{
				case C1Visibility.Collapsed:
					htmlElement.ComputedStyle[CssProperty.Display] = "none";
					break;
				
				case C1Visibility.Hidden:
					htmlElement.ComputedStyle[CssProperty.Visibility] = "hidden";
					break;
			}
		}

		/// <summary>
		/// One length sets both directions and a second length overrides the height. For example,
		/// [2px, 4px] gives width 2 and height 4, while [3px] gives 3 by 3.
		/// </summary>
		private static void ApplyBorderSpacing(C1HtmlElement htmlElement, C1TextElement element)
		{
			Object value;
			if (htmlElement.TryGetStyleValue(CssProperty.BorderSpacing, out value) && value is List<Object>)
			{
				Size borderSpacing = new Size();
				var list = (List<Object>)value;
				if (list.Count >= 1 && list[0] is C1CssLength)
				{
					borderSpacing.Width = borderSpacing.Height = ComputeLength(element, (C1CssLength)list[0]);
				}
				if (list.Count >= 2 && list[1] is C1CssLength)
				{
					borderSpacing.Height = ComputeLength(element, (C1CssLength)list[1]);
				}
				element.InternalSetValue<Size>(C1Table.BorderSpacingProperty, borderSpacing);
			}
		}

		/// <summary>
		/// The inverse of ApplyBorderSpacing: equal width and height collapse into a single value.
		/// </summary>
		private static void ComputeBorderSpacing(C1TextElement element, C1HtmlElement htmlElement)
		{
			var borderSpacing = element.GetValue<Size>(C1Table.BorderSpacingProperty);
			var value = new List<Object> { new C1CssLength(borderSpacing.Width, C1CssUnit.Px) };
			if (borderSpacing.Width != borderSpacing.Height)
			{
				value.Add(new C1CssLength(borderSpacing.Height, C1CssUnit.Px));
			}
			htmlElement.ComputedStyle[CssProperty.BorderSpacing] = value;
		}

		/// <summary>
		/// Relative URIs are joined to the document's base URI, and are returned unchanged when
		/// there is no base. If the join throws UriFormatException, the result is the base URI, or
		/// a relative "/" when there is none.
		/// </summary>
		private static Uri ResolveUri(C1HtmlElement element, Uri uri)
		{
			try
			{
				if (!uri.IsAbsoluteUri && element.Document.BaseUri != null)
				{
					uri = new Uri(element.Document.BaseUri, uri);
				}
				return uri;
			}
			catch (UriFormatException)
			{
				return element.Document.BaseUri ?? new Uri("/", UriKind.Relative);
			}
		}

		/// <summary>
		/// Math.Round defaults to rounding halves to the even integer, so 0.5em at font size 13
		/// gives 6.5 and then 6.
		/// </summary>
		public static Double ComputeLength(C1TextElement element, C1CssLength length)
		{
			return Math.Round(ComputeLengthUnrounded(element, length));
		}

		/// <summary>
		/// Units convert at 96 pixels per inch. For example, 1in is 1*72*4/3 = 96, 2.54cm is
		/// 0.0254*39.37007874015748*96 = 96, 12pt is 16 and 1pc is 16. Em and ex scale with the
		/// element's font size, with ex using the font family's x-height. Units not listed, such as
		/// percent and number, yield 0.
		/// </summary>
		private static Double ComputeLengthUnrounded(C1TextElement element, C1CssLength length)
		{
			switch (length.Unit)
			{
				case C1CssUnit.Em:
					return (element.FontSize * length.Value);
				
				case C1CssUnit.Ex:
					return (element.FontSize * TextHelper.GetFontFamilyInfo(element.FontFamilyCode).XHeight * length.Value);
				
				case C1CssUnit.Px:
					// NOTE: ommits information about actual screen resolution (DPI), which Silverlight does not provide.
					return length.Value;
				
				case C1CssUnit.In:
					return (length.Value * 72 * (4.0 / 3.0));
				
				case C1CssUnit.Cm:
					return (length.Value / 100.0 * 39.37007874015748 * 72 * (4.0 / 3.0));
				
				case C1CssUnit.Mm:
					return (length.Value / 1000 * 39.37007874015748 * 72 * (4.0 / 3.0));
				
				case C1CssUnit.Pt:
					return (length.Value * (4.0 / 3.0));
				
				case C1CssUnit.Pc:
					return (length.Value * 12 * (4.0 / 3.0));
				
				default:
					return 0;
			}
		}
	}
}
