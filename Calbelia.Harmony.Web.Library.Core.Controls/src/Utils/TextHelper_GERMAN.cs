/*
 * Classifies key presses for a German keyboard layout and maps them to the characters they
 * produce. The Key-based methods test Silverlight Key values together with the current
 * Keyboard.Modifiers. The int-based IsValid methods compare a raw platform key code with the
 * MacPlatform constants, and several codes serve two or three characters that differ only by
 * modifier. The Get methods turn an already classified key into a digit or a character string,
 * returning 0 or an empty string when there is no mapping. Modifier tests use equality, so a
 * combination such as Shift plus Alt matches none of the single-modifier checks.
 */
using System;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
    public class TextHelper_GERMAN
    {
        /// <summary>
        /// Raw platform key codes, compared with the keyCode argument of the IsValid methods, with
        /// the values used as given. Each code is shared by the characters whose IsValid methods
        /// test it, and the modifier tells those characters apart.
        /// </summary>
        public static readonly int MacPlatformKeyPlus = 30;

        public static readonly int MacPlatformKeyDot = 47;

        public static readonly int MacPlatformKeyMinus = 44;

        public static readonly int MacPlatformKeyComma = 43;

        public static readonly int MacPlatformKeySpace = 49;

        public static readonly int MacPlatformLeftAngle = 10;

        public static readonly int MacPlatformKeyHash = 42;

        public static readonly int MacPlatformKeyCap = 50;

        public static readonly int MacPlatformKeyHardComma = 24;

        public static readonly int MacPlatformKeyBeta = 27;

        public static readonly int MacPlatformKeyODotted = 41;

        public static readonly int MacPlatformKeyADotted = 39;

        public static readonly int MacPlatformKeyUDotted = 33;

        /// <summary>
        /// Single-character texts returned for recognised keys, so that every mapping uses one
        /// shared spelling of each character.
        /// </summary>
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

        public const string AsterikText = "*";

        public const string CapText = "^";

        public const string CircleText = "°";

        public const string HashText = "#";

        public const string SingleQuoteText = "'";

        public const string HardCommaText = "´";

        public const string ApsotropheText = "`";

        public const string BetaText = "ß";

        public const string AtText = "@";

        public const string SuperScript2Text = "²";

        public const string SuperScript3Text = "³";

        public const string ODottedText = "Ö";

        public const string UDottedText = "Ü";

        public const string ADottedText = "Ä";

        public const string ODottedLowerText = "ö";

        public const string UDottedLowerText = "ü";

        public const string ADottedLowerText = "ä";

        public const string EuroText = "€";

        public const string MueText = "µ";

        /// <summary>
        /// Process-wide flag read by GetAlphabetZorY. While it is false, that method returns an
        /// empty string for every key.
        /// </summary>
        public static bool IsQwertz { get; set; }

        /// <summary>
        /// Any modifier state other than exactly Alt passes, so Shift+A and Ctrl+A count as
        /// letters, while Alt+A falls to IsSuperSpecialAlphabet. The range test relies on Key.A
        /// through Key.Z being contiguous in the enum.
        /// </summary>
        public static bool IsAlphabet(Key key)
        {
            return (Keyboard.Modifiers != ModifierKeys.Alt && key >= Key.A && key <= Key.Z);
        }

        /// <summary>
        /// Alt must be the only modifier held. The resulting characters are those listed in
        /// GetAlphabetSuperSpecialValue.
        /// </summary>
        public static bool IsSuperSpecialAlphabet(Key key)
        {
            return (Keyboard.Modifiers == ModifierKeys.Alt && key >= Key.A && key <= Key.Z);
        }

        /// <summary>
        /// Numeric-pad digits pass under any modifiers. Top-row digits pass only with no modifier
        /// held, because with Shift or Alt they belong to IsNumericSpecialChars or
        /// IsNumericSuperSpecialChars.
        /// </summary>
        public static bool IsNumeric(Key key)
        {
            var check = key >= Key.NumPad0 && key <= Key.NumPad9;
            if (check)
            {
                return true;
            }
            check = (Keyboard.Modifiers == ModifierKeys.None && key >= Key.D0 && key <= Key.D9);
            return check;
        }

        /// <summary>
        /// Shift must be the only modifier held. Shift+Ctrl on a top-row digit fails both this test
        /// and IsNumeric.
        /// </summary>
        public static bool IsNumericSpecialChars(Key key)
        {
            return (Keyboard.Modifiers == ModifierKeys.Shift && key >= Key.D0 && key <= Key.D9);
        }

        /// <summary>
        /// Alt-only counterpart, matching the keys that GetNumericSuperSpecialValue maps.
        /// </summary>
        public static bool IsNumericSuperSpecialChars(Key key)
        {
            return (Keyboard.Modifiers == ModifierKeys.Alt && key >= Key.D0 && key <= Key.D9);
        }

        /// <summary>
        /// Dash and underscore share the MacPlatformKeyMinus code and differ only by Shift. The
        /// dot/colon, comma/semicolon, hash/single quote, cap/circle and hard comma/apostrophe
        /// pairs below work the same way.
        /// </summary>
        public static bool IsValidDashKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyMinus);
            if (check == true)
            {
                return true;
            }
            return false;
        }
        
        public static bool IsValidUnderscoreKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyMinus);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidDotKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyDot);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidColonKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyDot);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidCommaKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyComma);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidSemiColonKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyComma);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The MacPlatformLeftAngle code gives three characters: &lt; with no modifier, &gt; with
        /// Shift and | with Alt.
        /// </summary>
        public static bool IsValidLeftAngleKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformLeftAngle);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidRightAngleKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformLeftAngle);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidPipeKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Alt && keyCode == TextHelper_GERMAN.MacPlatformLeftAngle);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidHashKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyHash);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidSingleQuoteKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyHash);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Space is matched on the code alone, so it counts under any modifier state.
        /// </summary>
        public static bool IsValidSpaceKey(int keyCode)
        {
            var check = (keyCode == TextHelper_GERMAN.MacPlatformKeySpace);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// MacPlatformKeyPlus likewise carries three characters: + with no modifier, * with Shift
        /// and ~ with Alt.
        /// </summary>
        public static bool IsValidPlusKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyPlus);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidAsterikKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyPlus);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidTildeKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Alt && keyCode == TextHelper_GERMAN.MacPlatformKeyPlus);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidCapKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyCap);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidCircleKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyCap);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// MacPlatformKeyBeta yields ß with no modifier, a backslash with Alt and ? with Shift.
        /// </summary>
        public static bool IsValidBetaKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyBeta);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidBackslashKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Alt && keyCode == TextHelper_GERMAN.MacPlatformKeyBeta);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidQuestionKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyBeta);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidHardCommaKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.None && keyCode == TextHelper_GERMAN.MacPlatformKeyHardComma);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidApostropeKey(int keyCode)
        {
            var check = (Keyboard.Modifiers == ModifierKeys.Shift && keyCode == TextHelper_GERMAN.MacPlatformKeyHardComma);
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The three umlaut checks ignore modifiers entirely, so a true result says nothing about
        /// Shift. Upper-case and lower-case forms are both offered as constants.
        /// </summary>
        public static bool IsValidODottedKey(int keyCode)
        {
            var check = ((keyCode == TextHelper_GERMAN.MacPlatformKeyODotted));
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidADottedKey(int keyCode)
        {
            var check = ((keyCode == TextHelper_GERMAN.MacPlatformKeyADotted));
            if (check == true)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidUDottedKey(int keyCode)
        {
            var check = ((keyCode == TextHelper_GERMAN.MacPlatformKeyUDotted));
            if (check == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts by offset from the first member of the range: NumPad7 minus NumPad0 gives 7,
        /// and D3 minus D0 gives 3. Any other key, including a top-row digit with a modifier held,
        /// returns 0, the same value a real zero key gives. IsNumeric applies the same conditions
        /// and separates the two cases.
        /// </summary>
        public static int GetNumericValue(Key key)
        {
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
            {
                return Convert.ToInt32(key) - (int)Key.NumPad0;
            }

            if (Keyboard.Modifiers == ModifierKeys.None && key >= Key.D0 && key <= Key.D9)
            {
                return Convert.ToInt32(key) - (int)Key.D0;
            }
            return 0;
        }
        
        /// <summary>
        /// Reads no modifiers itself. The characters are those the German top row gives with Shift,
        /// so this pairs with IsNumericSpecialChars. Example: D3 gives "§" and D7 gives "/", while
        /// a non-digit key gives an empty string.
        /// </summary>
        public static string GetNumericSpecialValue(Key key)
        {
            switch (key)
            {
                case Key.D1:
                    return "!";
                case Key.D2:
                    return "\"";
                case Key.D3:
                    return "§";
                case Key.D4:
                    return "$";
                case Key.D5:
                    return "%";
                case Key.D6:
                    return "&";
                case Key.D7:
                    return "/";
                case Key.D8:
                    return "(";
                case Key.D9:
                    return ")";
                case Key.D0:
                    return "=";
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Alt-layer top-row characters: D2 gives "@", D3 gives "³", and D7 through D0 give the
        /// brace and bracket pairs. D1 and D4 to D6 have no entry and give an empty string.
        /// </summary>
        public static string GetNumericSuperSpecialValue(Key key)
        {
            switch (key)
            {
                case Key.D2:
                    return AtText;
                case Key.D3:
                    return SuperScript3Text;
                case Key.D7:
                    return BracesOpenText;
                case Key.D8:
                    return SquareBracketOpenText;
                case Key.D9:
                    return SquareBracketCloseText;
                case Key.D0:
                    return BracesCloseText;
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Alt-layer letters: E gives "€", M gives "µ", and G, L and Q all give "@". Every other
        /// letter gives an empty string.
        /// </summary>
        public static string GetAlphabetSuperSpecialValue(Key key)
        {
            switch (key)
            {
                case Key.E:
                    return EuroText;
                case Key.G:
                    return AtText;
                case Key.L:
                    return AtText;
                case Key.M:
                    return MueText;
                case Key.Q:
                    return AtText;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Swaps Y and Z for the QWERTZ arrangement, taking the case from whether Shift alone is
        /// held. Example: with IsQwertz true, unshifted Key.Z returns "y" and Shift+Key.Y returns
        /// "Z". With Shift+Ctrl the lower-case letter comes back, because the modifier test is an
        /// equality.
        /// </summary>
        public static string GetAlphabetZorY(Key key)
        {
            if (!IsQwertz)
            {
                return string.Empty;
            }
            switch (key)
            {
                case Key.Y:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        return "Z";
                    }
                    return "z";
                case Key.Z:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        return "Y";
                    }
                    return "y";
            }
            return string.Empty;
        }
    }
}
