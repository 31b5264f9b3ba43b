/*
 * Decides whether a key press is allowed in filtered text fields. Letters, digits and space are
 * checked through the Key enum, while punctuation is checked through the raw platform key code
 * against separate Windows and Mac tables chosen by OsPlatformResolver. The Shift state is read
 * from Keyboard.Modifiers at call time and changes which codes pass. On a platform the resolver
 * reports as neither Windows nor Mac, every key-code check returns false.
 */
using System;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Common
{
    public static class TextValidator
    {
        public static readonly string WindowsPlatform = "Win";
        /// <summary>
        /// The Windows table. The Mac table below holds different codes for the same keys, which is
        /// why every key-code check branches on the platform first.
        /// </summary>
        public static readonly int WindowsPlatformKeyDot = 190;
        public static readonly int WindowsPlatformKeySlash = 191;
        public static readonly int WindowsPlatformKeyColon = 186;
        public static readonly int WindowsPlatformKeyPlus = 187;
        public static readonly int WindowsPlatformKeyMinus = 189;
        public static readonly int WindowsPlatformKeyComma = 188;

        public static readonly string MacPlatform = "Mac";
        public static readonly int MacPlatformKeySlash = 44;
        public static readonly int MacPlatformKeyColon = 41;
        public static readonly int MacPlatformKeyPlus = 24;
        public static readonly int MacPlatformKeyDot = 47;
        public static readonly int MacPlatformKeyMinus = 27;
        public static readonly int MacPlatformKeyComma = 43;

        /// <summary>
        /// The static constructor installs a default resolver before any member is used. The public
        /// setter lets another resolver replace it.
        /// </summary>
        public static OsPlatformResolver OsPlatformResolver { get; set; }

        static TextValidator()
        {
            OsPlatformResolver = new OsPlatformResolver();
        }

        public static bool IsValidAlphaNumericKey(Key key)
        {
            // Shift with a top-row digit is accepted (for example, Shift+D2), but Shift with a
            // keypad digit is rejected. Without Shift, both kinds of digit pass.
            if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9))
            {
                if ((Keyboard.Modifiers & ModifierKeys.Shift) > 0 && (key >= Key.D0 && key <= Key.D9))
                {
                    return true;
                }
                else if ((Keyboard.Modifiers & ModifierKeys.Shift) > 0)
                {
                    return false;
                }
                return true;
            }

            // Letters pass regardless of modifiers.
            if (key >= Key.A && key <= Key.Z)
            {
                return true;
            }

            if (key == Key.Space)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keypad operator keys pass on their Key value. Keyboard punctuation falls through to the
        /// platform key-code check using keyCode.
        /// </summary>
        public static bool IsValidAlphaNumericDotDashKey(Key key, int keyCode)
        {
            if (IsValidAlphaNumericKey(key)
                || key == Key.Divide
                || key == Key.Subtract
                || key == Key.Multiply
                || key == Key.Decimal
                || key == Key.Add)
            {
                return true;
            }

            return IsValidDotDashKey(keyCode);
        }

        public static bool IsValidDotDashKey(int keyCode)
        {
            if (OsPlatformResolver.IsWindows)
            {
                // Without Shift, the dot, minus and slash codes pass. With Shift, the dot code is
                // refused, the plus and colon codes are added, and minus and slash still pass.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
                {
                    return (keyCode == WindowsPlatformKeyDot
                        || keyCode == WindowsPlatformKeyMinus
                        || keyCode == WindowsPlatformKeySlash);
                }
                else
                {
                    return (keyCode == WindowsPlatformKeyMinus
                        || keyCode == WindowsPlatformKeySlash
                        || keyCode == WindowsPlatformKeyPlus
                        || keyCode == WindowsPlatformKeyColon
                        );
                }
            }
            else if (OsPlatformResolver.IsMac)
            {
                // Same rules as the Windows branch, applied to the Mac codes.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
                {
                    return (keyCode == MacPlatformKeyDot
                        || keyCode == MacPlatformKeyMinus
                        || keyCode == MacPlatformKeySlash);
                }
                else
                {
                    return (keyCode == MacPlatformKeyMinus
                        || keyCode == MacPlatformKeySlash
                        || keyCode == MacPlatformKeyPlus
                        || keyCode == MacPlatformKeyColon
                        );
                }
            }

            return false;
        }

        /// <summary>
        /// Only the minus code with Shift held counts. For example, on Windows code 189 passes with
        /// Shift and fails without it.
        /// </summary>
        public static bool IsValidUnderscoreKey(int keyCode)
        {
            if (OsPlatformResolver.IsWindows && (Keyboard.Modifiers & ModifierKeys.Shift) > 0)
            {
                return keyCode == WindowsPlatformKeyMinus;
            }
            else if (OsPlatformResolver.IsMac && (Keyboard.Modifiers & ModifierKeys.Shift) > 0)
            {
                return keyCode == MacPlatformKeyMinus;
            }

            return false;
        }

        /// <summary>
        /// Shift is not checked, so the dot code passes with or without it.
        /// </summary>
        public static bool IsValidDotKey(int keyCode)
        {
            if (OsPlatformResolver.IsWindows)
            {
                return keyCode == WindowsPlatformKeyDot;
            }
            else if (OsPlatformResolver.IsMac)
            {
                return keyCode == MacPlatformKeyDot;
            }

            return false;
        }

        /// <summary>
        /// As with the dot, the comma code passes regardless of Shift.
        /// </summary>
        public static bool IsValidCommaKey(int keyCode)
        {
            if (OsPlatformResolver.IsWindows)
            {
                return keyCode == WindowsPlatformKeyComma;
            }
            else if (OsPlatformResolver.IsMac)
            {
                return keyCode == MacPlatformKeyComma;
            }

            return false;
        }

    }
}
