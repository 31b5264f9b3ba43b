/*
 * Implements the product manager interface mostly with explicit members, so GetProduct and the
 * button list are reachable only through an IProductManagerClient reference. A GetProduct request
 * builds a product from the skin id and raises the completion event synchronously, before the call
 * returns; the Harmony products and all-products members are public but throw.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Product queries are not available from this client but a product by its skin: every other method throws, and
    /// the button list's event throws even when a handler is attached.
    /// </summary>
    public class MockProductManagerClient : IProductManagerClient
    {
        #region IProductManagerClient Members

        /// <summary>
        /// The custom accessors throw on += and -=, so this event can never hold a handler.
        /// </summary>
        event System.EventHandler<GetProductButtonListCompletedEventArgs> IProductManagerClient.GetProductButtonListCompleted
        {
            add { throw new System.NotImplementedException(); }
            remove { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Backing delegate for the explicit GetProductCompleted event; its accessors only add and
        /// remove here.
        /// </summary>
        private System.EventHandler<GetProductCompletedEventArgs> m_GetProductCompleted;

        event System.EventHandler<GetProductCompletedEventArgs> IProductManagerClient.GetProductCompleted
        {
            add { m_GetProductCompleted += value; }
            remove { m_GetProductCompleted -= value; }
        }

        /// <summary>
        /// An explicit member can't be called by name on this, hence the cast to forward with a
        /// null user state.
        /// </summary>
        void IProductManagerClient.GetProductAsync(int skinId)
        {
            ((IProductManagerClient)this).GetProductAsync(skinId, null);
        }

        /// <summary>
        /// The product of that skin (a remote paired with the hub is asked for by its skin), with no capabilities of its own.
        /// </summary>
        void IProductManagerClient.GetProductAsync(int skinId, object userState)
        {
            // With no handler attached nothing is built or raised, so the call is dropped silently
            // rather than throwing.
            if (m_GetProductCompleted != null)
            {
                // Every id comes from the skin: skin 78 gives ProductId 78, SkinId 78 and
                // identifier "78", enabled, with an empty capability collection.
                var product = new Product { ProductId = skinId, SkinId = skinId, ProductIdentifier = skinId.ToString(), IsEnabled = true,
                                            SupportedCapabilities = new System.Collections.ObjectModel.ObservableCollection<ProductCapability>() };
                m_GetProductCompleted(this, new GetProductCompletedEventArgs(new object[] { product }, null, false, userState));
            }
        }

        void IProductManagerClient.GetProductButtonListAsync(int skinId)
        {
            throw new System.NotImplementedException();
        }

        void IProductManagerClient.GetProductButtonListAsync(int skinId, object userState)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region IProductManagerClient Members
        /// <summary>
        /// Public event that no method here raises; both overloads below throw.
        /// </summary>
        public event System.EventHandler<GetHarmonyProductsCompletedEventArgs> GetHarmonyProductsCompleted;

        public void GetHarmonyProductsAsync()
        {
            throw new System.NotImplementedException();
        }

        public void GetHarmonyProductsAsync(object userState)
        {
            throw new System.NotImplementedException();
        }

        public event System.EventHandler<GetAllProductsCompletedEventArgs> GetAllProductsCompleted;

        public void GetAllProductsAsync()
        {
            throw new System.NotImplementedException();
        }

        public void GetAllProductsAsync(object userState)
        {
            throw new System.NotImplementedException();
        }
        #endregion
    }
}
