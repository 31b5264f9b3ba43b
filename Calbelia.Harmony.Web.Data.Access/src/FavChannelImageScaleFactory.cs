/*
 * Supplies one shared image scaler, created on the first request and then reused by every later
 * caller.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class FavChannelImageScaleFactory
    {
        private static IScaleImage m_AmazonImageScaller;

        public static IScaleImage AmazonImageScaller
        {
            get
            {
                if (m_AmazonImageScaller == null)
                {
                    // Scales down images larger than 1024 by 768 and re-encodes them as JPEG.
                    m_AmazonImageScaller = new ScaleFavChannelImage(1024, 768);
                }
                return m_AmazonImageScaller;
            }
        }
    }
}
