namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A channel of a content provider's lineup, as the content service sends it.
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// Which image of a channel is saved: the provider's channel logo (front image).
        /// </summary>
        public enum ImageType
        {
            frontImage
        }
    }
}
