using System.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.Utils
{
    using Calbelia.Harmony.Web.MartiniWeb.Common;

    /// <summary>
	/// The product enabler.
	/// </summary>
    public class ProductEnabler
    {
        /// <summary>
        /// The is martini supported model.
        /// </summary>
        /// <param name="productIdentifier">
        /// The product identifier.
        /// </param>
        /// <returns>
        /// The is martini supported model.
        /// </returns>
        public static bool IsMartiniSupportedModel(string productIdentifier)
        {
            // enabledProducts is a '|'-separated list, and the identifier must equal one whole
            // entry, ignoring case. With "ModelA|ModelB", "modelb" matches but "Model" does not.
            return GlobalState.GetValue<string>("/martiniWeb/enabledProducts")
                                .Split('|')
                                .Contains(productIdentifier, System.StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
