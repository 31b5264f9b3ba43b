/*
 * Maps a product identifier to a fixed favorite-channel image height and width, using the product
 * family that GlobalState resolves it to. Both switches list the same families, so each family
 * gets a matching height and width pair.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    using Web.Data.Web;
    using Web.MartiniWeb.Common.State;

    public class FavoriteChannelImageSize
    {
        /// <summary>
        /// For example, a Link101General identifier yields 44, and any family not listed falls to
        /// the default of 32.
        /// </summary>
        public static int GetImageHeight(string productIdentifier)
        {
            switch (GlobalState.ProductIdentifierToProductFamily(productIdentifier))
            {
                case RemoteInfoConstants.ProductFamily.Link101General:
                    return 44;

                case RemoteInfoConstants.ProductFamily.Link103General:
                    return 34;

                // The Link300 and Link600 families share one size: 70 here and 70 in
                // GetImageWidth.
                case RemoteInfoConstants.ProductFamily.Link300General:
                case RemoteInfoConstants.ProductFamily.Link300RemoteCustom1:
                case RemoteInfoConstants.ProductFamily.Link300RemoteCustom2:
                case RemoteInfoConstants.ProductFamily.Link600:
                case RemoteInfoConstants.ProductFamily.Link600RemoteCustom1:
                    return 70;

                default:
                    return 32;
            }
        }

        /// <summary>
        /// A Link103General identifier gives 52 here and 34 in GetImageHeight, and families not
        /// listed give 54 by 32.
        /// </summary>
        public static int GetImageWidth(string productIdentifier)
        {
            switch (GlobalState.ProductIdentifierToProductFamily(productIdentifier))
            {
                case RemoteInfoConstants.ProductFamily.Link101General:
                    return 75;

                case RemoteInfoConstants.ProductFamily.Link103General:
                    return 52;

                case RemoteInfoConstants.ProductFamily.Link300General:
                case RemoteInfoConstants.ProductFamily.Link300RemoteCustom1:
                case RemoteInfoConstants.ProductFamily.Link300RemoteCustom2:
                case RemoteInfoConstants.ProductFamily.Link600:
                case RemoteInfoConstants.ProductFamily.Link600RemoteCustom1:
                    return 70;

                default:
                    return 54;
            }
        }
    }
}
