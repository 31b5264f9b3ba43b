namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Represents the method that handles the Text modified event.
    /// </summary>
    public delegate void TextModifiedEventHandler(object sender, TextModifiedEventArgs e);
}
