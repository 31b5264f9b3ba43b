/*
 * Static helpers classify WPF keystrokes for text input: letters, digits, shifted digit symbols
 * and punctuation. Letter and digit checks take the WPF Key enum, while punctuation checks take a
 * raw integer key code and compare it with the Mac key-code fields. Where two characters share one
 * physical key, the same code is tested twice and the current Keyboard.Modifiers state decides
 * which character it is. Results therefore depend on the global keyboard state at the moment of
 * the call. String constants hold the matching characters, and two converters turn a digit key
 * into a number or its shifted symbol.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
	public class TextHelper
	{
		#region Local Variables
		/// <summary>
		/// Raw key codes tested by the IsValid...Key methods; one code can serve two characters,
		/// for example Minus backs both the dash check (no Shift) and the underscore check (Shift).
		/// </summary>
		public static readonly int MacPlatformKeySlash = 44;
		public static readonly int MacPlatformKeyColon = 41;
		public static readonly int MacPlatformKeyPlus = 24;
		public static readonly int MacPlatformKeyDot = 47;
		public static readonly int MacPlatformKeyMinus = 27;
		public static readonly int MacPlatformKeyComma = 43;
		/// <summary>
		/// Equals holds the same code as Plus, so IsValidEqualsKey and IsValidPlusKey differ only
		/// in whether Shift is held.
		/// </summary>
		public static readonly int MacPlatformKeyEquals =  24;
		public static readonly int MacPlatformKeySquareBracketOpen = 33;
		public static readonly int MacPlatformKeySquareBracketClose = 30;
		public static readonly int MacPlatformKeyPipe = 42;
		public static readonly int MacPlatformKeyTilde =  50;
		public static readonly int MacPlatformKeySpace = 49;
		/// <summary>
		/// Public and settable, so callers may swap the instance the static constructor creates.
		/// </summary>
		public static Library.Common.OsPlatformResolver OsPlatformResolver { get; set; }

		public const string CommaText = ",";
		public const string DotText = ".";
		public const string ColonText = ":";
		public const string DashText = "-";
		public const string UnderscoreText = "_";
		public const string SlashText = "/";
		public const string EqualText = "=";
		public const string PlusText = "+";
		public const string SquareBracketOpenText = "[";
		public const string SquareBracketCloseText = "]";
		public const string BracesOpenText = "{";
		public const string BracesCloseText = "}";
		public const string SemiColonText = ";";
		public const string AngleLeftText = "<";
		public const string AngleRightText = ">";
		public const string PipeText = "|";
		public const string BackslashText = "\\";
		public const string TildeText = "~";
		public const string QuestionText = "?";
		public const string SpaceText = " ";

		#endregion
		/// <summary>
		/// Runs once before the class is first used, so OsPlatformResolver is non-null until a
		/// caller assigns null.
		/// </summary>
		static  TextHelper()
		{
			OsPlatformResolver = new Library.Common.OsPlatformResolver();
		}
		#region public methods

		public static bool IsAlphabet(Key key)
		{
			// Key.A through Key.Z are contiguous in the enum, so one range test covers all 26
			// letters; modifiers are not checked.
			if ((key >= Key.A) && (key <= Key.Z))
			{
				return true;
			}
			return false;
		}
		public static bool IsNumeric(Key key)
		{
			// Numpad digits count as numeric whatever modifiers are held.
			if((key >= Key.NumPad0) && (key <= Key.NumPad9))
			{
				return true;
			}
			// The test is exact equality with Shift alone, so Shift+Ctrl counts as unshifted here
			// and a top-row digit with it is still treated as numeric.
			if(Keyboard.Modifiers != ModifierKeys.Shift && (key >= Key.D0 && key <= Key.D9))
			{
				return true;
			}

			return false;
		}
		public static bool IsNumericSpecialChars(Key key)
		{
			// This is the complement of the top-row case in IsNumeric: a digit key with exactly
			// Shift held yields a symbol rather than a digit.
			if(Keyboard.Modifiers == ModifierKeys.Shift && (key >= Key.D0 && key <= Key.D9))
			{
					return true;
			}

			return false;
		}
		public static bool IsValidDashKey(int keyCode)
		{
			// With the Minus code, no Shift gives true here, while Shift gives true in
			// IsValidUnderscoreKey instead; the same split applies to dot and right angle, comma
			// and left angle, slash and question mark.
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyMinus)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidUnderscoreKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyMinus)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidDotKey(int keyCode)
		{

			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyDot)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidAngleRightKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyDot)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidCommaKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyComma)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidAngleLeftKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyComma)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidSlashKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeySlash)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidQuestionKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeySlash)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidSpaceKey(int keyCode)
		{

			// Space ignores modifiers, so Shift+Space is accepted too.
			if (keyCode == MacPlatformKeySpace)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidColonKey(int keyCode)
		{
			// On this key the shifted form is the colon and the unshifted form is the semicolon.
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyColon)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidSemiColonKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyColon)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidPipeKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyPipe)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidBackSlashKey(int keyCode)
		{
			// The pipe code without Shift yields backslash.
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyPipe)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidTildeKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyTilde)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidPlusKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeyEquals)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidEqualsKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeyEquals)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidSquareOpenKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeySquareBracketOpen)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidSquareCloseKey(int keyCode)
		{
			if (Keyboard.Modifiers != ModifierKeys.Shift && keyCode == MacPlatformKeySquareBracketClose)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidBracesOpenKey(int keyCode)
		{
			// Braces reuse the square bracket codes and require Shift, while the bracket checks
			// require its absence.
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode== MacPlatformKeySquareBracketOpen)
			{
				return true;
			}
			return false;
		}

		public static bool IsValidBracesCloseKey(int keyCode)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == MacPlatformKeySquareBracketClose)
			{
				return true;
			}
			return false;
		}

		public static int GetNumericValue(Key key)
		{
			// Each branch subtracts a fixed offset from the enum's integer value; the two ranges
			// use different offsets because numpad and top-row digits sit in separate enum ranges.
			if((key >= Key.NumPad0) && (key <= Key.NumPad9))
			{
				return (Convert.ToInt32(key) - 68);
			}
			if(Keyboard.Modifiers != ModifierKeys.Shift && (key >= Key.D0 && key <= Key.D9))
			{
				return (Convert.ToInt32(key) - 20);
			}

		   // Keys outside both ranges, and top-row digits with exactly Shift held, return 0; call
		   // IsNumeric first to tell them apart.
		   return 0;
		}

		public static string GetNumericSpecialValue(Key key)
		{
			// No modifier check is made here, so pair this with IsNumericSpecialChars to confirm
			// Shift is held.
			switch(key)
			{
				case Key.D0:
					{
						return ")";
					}
				case Key.D1:
					{
						return "!";
					}
				case Key.D2:
					{
						return "@";
					}
				case Key.D3:
					{
						return "#";
					}
				case Key.D4:
					{
						return "$";
					}
				case Key.D5:
					{
						return "%";
					}
				case Key.D6:
					{
						return "^";
					}
				case Key.D7:
					{
						return "&";
					}
				case Key.D8:
					{
						return "*";
					}
				case Key.D9:
					{
						return "(";
					}

			}

			// Any key other than D0 through D9 gives an empty string.
			return string.Empty;
		}
		#endregion
	}
}
