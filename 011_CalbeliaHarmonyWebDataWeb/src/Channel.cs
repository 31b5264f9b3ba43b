namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A channel of a content provider's lineup, as the content service sends it.
    /// </summary>
    public class Channel
    {
    }
}
