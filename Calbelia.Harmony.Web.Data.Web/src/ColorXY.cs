/*
 * Two plain value holders: integer hue and saturation, and float x and y coordinates.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class Huesat
    {
        public int hue { get; set; }
        public int sat { get; set; }

    }

    public class XY
    {
        public float x { get; set; }
        public float y { get; set; }
    }
}
