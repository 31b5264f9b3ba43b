/*
 * Measures character widths and packs font family, weight and style into compact codes. Families
 * are kept in a growing static list whose indices serve as family codes, and weights in a fixed
 * ordered list whose indices serve as weight codes. PackFont places these codes above the low 16
 * bits so a character can share the same number. Measure uses that number as a key into a cache of
 * widths per unit font size and creates a TextBlock only on a miss.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using C1.Silverlight.RichTextBox.Documents;

namespace C1.Silverlight.RichTextBox
{
	internal class FontFamilyInfo
	{
		public FontFamily FontFamily
		{
			get { return _fontFamily; }
			set
			{
				_fontFamily = value;
				// A single space is measured at size 100, and the ratio of baseline offset to
				// height gives the baseline as a fraction of line height that does not depend on
				// font size.
				var tb = new TextBlock() { Text = " ", FontSize = 100, FontFamily = value };
				Baseline = tb.BaselineOffset / tb.ActualHeight;
			}
		}

		public double Baseline
		{
			get;
			private set;
		}

		/// <summary>
		/// Families added without a preset value keep 0.5.
		/// </summary>
		public double XHeight = 0.5;
		private FontFamily _fontFamily;
	}

	internal static class TextHelper
	{
		#region Fonts

		private static Dictionary<uint, double> _charWidth = new Dictionary<uint, double>();

		/// <summary>
		/// Their positions are codes 0 onward, and new families are only appended, so existing
		/// codes keep their meaning.
		/// </summary>
		private static List<FontFamilyInfo> _families = new List<FontFamilyInfo>()
		{
			new FontFamilyInfo() { FontFamily = new FontFamily("Portable User Interface"), XHeight = 0.53f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Arial"), XHeight = 0.52f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Arial Black"), XHeight = 0.519f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Comic Sans MS"), XHeight = 0.532f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Courier New"), XHeight = 0.424f },

			new FontFamilyInfo() { FontFamily = new FontFamily("Lucida Grande"), XHeight = 0.53f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Lucida Sans Unicode"), XHeight = 0.53f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Times New Roman"), XHeight = 0.448f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Trebuchet MS"), XHeight = 0.522f },
			new FontFamilyInfo() { FontFamily = new FontFamily("Verdana"), XHeight = 0.545f },
		};

		public static List<FontFamilyInfo> Families
		{
			get { return _families; }
		}

		#endregion

		#region FontPack helpers

		public static uint PackFont(uint family, uint weight, uint style)
		{
			// From bit 16 up, weight takes 4 bits, style 1 bit and family the rest. The fields do
			// not overlap while weight is below 16 and style is 0 or 1, so XOR acts as OR.
			// Example: family 2, weight 6, style 1 gives (6 ^ 16 ^ 64) << 16 = 86 << 16.
			return (weight ^ (style << 4) ^ (family << 5)) << 16;
		}

		public static void UnpackFont(uint fontpack, out uint family, out uint weight, out uint style)
		{
			family = fontpack >> (16 + 4 + 1);
			style = (fontpack >> (16 + 4)) & 1;
			weight = (fontpack >> 16) & 0xF;
		}

		#endregion

		#region Measuring

		internal const int weightBits = 4;
		internal const int styleBits = 1;
		internal const int charBits = 16;

		public static double Measure(char c, uint fontpack, double fontsize)
		{
			double result;
			// The low 16 bits of a pack are zero, so XOR puts the character code there and the key
			// is distinct per character and font.
			uint key = fontpack ^ c;
			if (_charWidth.TryGetValue(key, out result))
			{
				// Cached widths are per unit font size, so they scale to any size.
				return result * fontsize;
			}
			else
			{
				var tb = CreateTextBlock(c, fontpack, fontsize);
				result = tb.ActualWidth;
				// A miss returns the measured width directly but stores it divided by the size.
				_charWidth.Add(key, result / fontsize);
				return result;
			}
		}

		private static TextBlock CreateTextBlock(char c, uint fontpack, double fontsize)
		{
			uint family, weight, style;
			TextHelper.UnpackFont(fontpack, out family, out weight, out style);

			var tb = new TextBlock()
			{
				FontFamily = DecodeFamily(family),
				FontWeight = DecodeWeight(weight),
				FontStyle = style == 1 ? FontStyles.Italic : FontStyles.Normal,
				FontSize = fontsize,
				Text = c.ToString(),
				LineStackingStrategy = LineStackingStrategy.BlockLineHeight,
				LineHeight = fontsize,
			};
			return tb;
		}

		internal static double Measure(C1.Silverlight.RichTextBox.Documents.C1Run run, C1LineFragment fragment, int start, int end)
		{
			var packValue = TextHelper.PackFont(fragment.FontFamilyCode, fragment.FontWeightCode, fragment.FontStyleCode);
			var fontSize = fragment.FontSize;
			var result = 0.0;
			for (int i = start; i < end; i++)
			{
				var initChar = run.Text[i];
				// Newlines are measured as the width of a space.
				var transChar = initChar == '\n' ? ' ' : initChar;
				result += TextHelper.Measure(transChar, packValue, fontSize);
			}
			return result;
		}

		#endregion

		#region Encode/Decode

		public static uint EncodeFamily(FontFamily family)
		{
			family = family ?? DefaultFontFamily;
			// Linear search by equality; an unknown family is appended with the default XHeight
			// and takes the next code.
			for (uint code = 0; code < _families.Count; code++)
			{
				var value = _families[(int)code];
				if (value.FontFamily.Equals(family))
				{
					return code;
				}
			}
			_families.Add(new FontFamilyInfo() { FontFamily = family });
			return (uint)_families.Count - 1;
		}

		public static FontFamily DecodeFamily(uint familyCode)
		{
			return _families[(int)familyCode].FontFamily;
		}

		public static FontFamilyInfo GetFontFamilyInfo(uint familyCode)
		{
			return _families[(int)familyCode];
		}

		#endregion

		#region FontWeight

		/// <summary>
		/// Ordered from lightest to heaviest; the index is the weight code and fits in the 4 weight
		/// bits.
		/// </summary>
		private static List<FontWeight> _fontWeights = new List<FontWeight>()
		{
			FontWeights.Thin, FontWeights.ExtraLight, FontWeights.Light, FontWeights.Normal, FontWeights.Medium, 
			FontWeights.SemiBold, FontWeights.Bold, FontWeights.ExtraBold, FontWeights.Black, FontWeights.ExtraBlack
		};

		public static uint EncodeWeight(FontWeight weight)
		{
			return (uint)_fontWeights.IndexOf(weight);
		}

		public static FontWeight DecodeWeight(uint code)
		{
			return _fontWeights[(int)code];
		}

		public static uint EncodeStyle(FontStyle value)
		{
			// Only italic maps to 1; every other style maps to 0.
			return value == FontStyles.Italic ? 1u : 0;
		}

		public static FontStyle DecodeStyle(uint code)
		{
			return code == 1 ? FontStyles.Italic : FontStyles.Normal;
		}

		#endregion

		/// <summary>
		/// Static initializers run in text order, so this relies on _families and _fontWeights
		/// being declared above it.
		/// </summary>
		public static readonly uint DefaultFontPack = TextHelper.PackFont(EncodeFamily(TextHelper.DefaultFontFamily), EncodeWeight(FontWeights.Normal), EncodeStyle(FontStyles.Normal));

		public static FontFamily DefaultFontFamily
		{
			// Do not use static field to avoid memory leak.
			get { return new TextBlock().FontFamily; }
		}

		/// <summary>
		/// CRLF pairs are replaced first so each becomes one newline rather than two; null yields
		/// an empty string.
		/// </summary>
		public static string NormalizeNewlines(string input)
		{
			if (input == null)
				return "";
			else
			{
				return input.Replace("\r\n", "\n").Replace('\r', '\n');
			}
		}

		public static FontWeight Bolder(FontWeight weight)
		{
			var index = _fontWeights.IndexOf(weight);
			if (index < 0)
				return FontWeights.Normal;
			// Moves three steps up the weight list, clamped at the heaviest: Normal (index 3)
			// becomes Bold (index 6). Weights not in the list return Normal.
			return _fontWeights[Math.Min(index + 3, _fontWeights.Count - 1)];
		}

		public static FontWeight Lighter(FontWeight weight)
		{
			var index = _fontWeights.IndexOf(weight);
			if (index < 0)
				return FontWeights.Normal;
			// Moves three steps down, clamped at the lightest: Bold (index 6) becomes Normal
			// (index 3).
			return _fontWeights[Math.Max(index - 3, 0)];
		}
	}
}
