using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// Decides which keys a channel number box accepts: the digits, the dash and the dot that
    /// CommomFavouriteChannelCommnad allows, and the keys that move, delete or leave the box.
    /// </summary>
    public static class FavouriteChannelKeyPressVerifier
    {
        public static bool IsValid(Key key, int platformKeyCode)
        {
            if (key == Key.Back || key == Key.Delete || key == Key.Left || key == Key.Right
                || key == Key.Home || key == Key.End || key == Key.Tab || key == Key.Enter)
            {
                return true;
            }

            bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;

            // Shift turns the top-row digits into symbols; the numpad keys stay what they are.
            if (key >= Key.D0 && key <= Key.D9)
            {
                return !shift;
            }

            if ((key >= Key.NumPad0 && key <= Key.NumPad9) || key == Key.Subtract || key == Key.Decimal)
            {
                return true;
            }

            // The dot and the minus of the main keyboard are known only by their platform codes.
            if (shift)
            {
                return false;
            }

            return TextValidator.IsValidDotKey(platformKeyCode) || IsMinusKey(platformKeyCode);
        }

        private static bool IsMinusKey(int platformKeyCode)
        {
            if (TextValidator.OsPlatformResolver.IsWindows)
            {
                return platformKeyCode == TextValidator.WindowsPlatformKeyMinus;
            }

            if (TextValidator.OsPlatformResolver.IsMac)
            {
                return platformKeyCode == TextValidator.MacPlatformKeyMinus;
            }

            return false;
        }
    }
}
