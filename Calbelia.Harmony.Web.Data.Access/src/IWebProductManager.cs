using System;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ProductManager;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Contract for product data. The skin id is an int here, while the firmware methods take it as
    /// a string, so callers may need to convert it.
    /// </summary>
    public interface IWebProductManager
    {
        
        /// <summary>
        /// Gets the product mapping for the connectors.
        /// </summary>
        void GetProductButtonListAsync(int skinId, Action<ProductButtonList, ResponseData> callback, object userState);

        /// <summary>
        /// Gets the product based for the SkinID based on configuration for the product
        /// </summary>
        void GetProductAsync(int skinId, Action<Product, ResponseData> callback, object userState = null);

        /// <summary>
        /// deep copies products for harmony resource, from where you can grab most info you need.
        /// </summary>
        void GetHarmonyProductsAsync(Action<ObservableCollection<HarmonyProduct>, ResponseData> callback, object userState);

        /// <summary>
        /// deep copies products....and all their overrides
        /// </summary>
        void GetAllProductsAsync(Action<ObservableCollection<Product>, ResponseData> callback, object userState);

        /// <summary>
        /// Gets the product support policy based on the SkinID
        /// </summary>
        void GetSupportPolicies(int skinId, Action<SupportPolicy, ResponseData> callback, object userState = null);
    }  
}
