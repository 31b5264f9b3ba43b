/*
 * Thin subclass that passes the width, height and optional PNG flag straight to the base image
 * scaler.
 */
namespace Calbelia.Harmony.Web.Data.Access
{
    public class ImageScaller : ScaleFavChannelImage
    {
        public ImageScaller(int width, int height) : base(width, height)
        { }

        public ImageScaller(int width, int height, bool ispng)
            : base(width, height, ispng)
        { }
    }
}
