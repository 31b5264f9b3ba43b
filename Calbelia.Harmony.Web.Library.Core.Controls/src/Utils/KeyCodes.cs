namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
    /// <summary>
    /// The browser's key codes (the DOM keyCode of a key event) that the page's key handlers test.
    /// </summary>
    public enum KeyCodes
    {
        Backspace = 8
    }
}
