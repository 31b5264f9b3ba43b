/*
 * Adapts the platform product manager client's event-based calls to callbacks. Each public Async
 * method attaches its completion handler and starts the client call with a HarmonyWebUserState
 * carrying the caller's callback and state. The handler detaches itself, converts the platform
 * result through ConversionHelper, logs a failure or cancellation through LogFailure, and always
 * invokes the callback with a ResponseData holding the cancellation flag, the error and the
 * caller's original state. GetSupportPolicies answers at once without the client.
 * ProductManagerClient must be injected before any call.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ProductManager;
using Calbelia.Harmony.Web.Library.Common;
using PlatformProducts = Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Web implementation of IWebProductManager over the platform's product manager client: each
    /// call subscribes its completion handler, which unsubscribes itself, converts the platform's
    /// result to the web type and hands it to the callback with the caller's user state.
    /// </summary>
    public class WebProductManager : IWebProductManager
    {
        /// <summary>
        /// Set by Ninject; every call goes through it, so it must be set before the first call.
        /// </summary>
        [Inject]
        public HarmonyPlatform.Service.IProductManagerClient ProductManagerClient { get; set; }

        public void GetProductButtonListAsync(int skinId, Action<ProductButtonList, ResponseData> callback, object userState)
        {
            // Attached before the call starts so a completion that arrives quickly is not missed;
            // the handler removes itself.
            ProductManagerClient.GetProductButtonListCompleted += ProductManagerClient_GetProductButtonListCompleted;
            // The callback travels inside the user state rather than a field, so the completion
            // handler recovers it from e.UserState.
            ProductManagerClient.GetProductButtonListAsync(skinId, new HarmonyWebUserState(userState, callback));
        }

        private void ProductManagerClient_GetProductButtonListCompleted(object sender, PlatformProducts.GetProductButtonListCompletedEventArgs e)
        {
            // Detached first, so the next GetProductButtonListAsync attaches afresh instead of
            // adding a second subscription that would run this handler twice.
            ProductManagerClient.GetProductButtonListCompleted -= ProductManagerClient_GetProductButtonListCompleted;
            var state = e.UserState as HarmonyWebUserState;
            // The cast matches the Action type packed by GetProductButtonListAsync.
            var callback = state.Callback as Action<ProductButtonList, ResponseData>;
            // The result is converted only for a call that neither failed nor was cancelled;
            // otherwise the callback gets null with the error in ResponseData.
            ProductButtonList result = e.Error == null && !e.Cancelled
                ? ConversionHelper.Convert<PlatformProducts.ProductButtonList, ProductButtonList>(e.Result)
                : null;
            LogFailure("GetProductButtonList", e);
            // The callback runs for failures too, so a caller must check ResponseData before using
            // a null result.
            callback(result, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        public void GetProductAsync(int skinId, Action<Product, ResponseData> callback, object userState = null)
        {
            ProductManagerClient.GetProductCompleted += ProductManagerClient_GetProductCompleted;
            ProductManagerClient.GetProductAsync(skinId, new HarmonyWebUserState(userState, callback));
        }

        private void ProductManagerClient_GetProductCompleted(object sender, PlatformProducts.GetProductCompletedEventArgs e)
        {
            ProductManagerClient.GetProductCompleted -= ProductManagerClient_GetProductCompleted;
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<Product, ResponseData>;
            Product result = e.Error == null && !e.Cancelled
                ? ConversionHelper.Convert<PlatformProducts.Product, Product>(e.Result)
                : null;
            LogFailure("GetProduct", e);
            callback(result, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        public void GetHarmonyProductsAsync(Action<ObservableCollection<HarmonyProduct>, ResponseData> callback, object userState)
        {
            ProductManagerClient.GetHarmonyProductsCompleted += ProductManagerClient_GetHarmonyProductsCompleted;
            ProductManagerClient.GetHarmonyProductsAsync(new HarmonyWebUserState(userState, callback));
        }

        private void ProductManagerClient_GetHarmonyProductsCompleted(object sender, PlatformProducts.GetHarmonyProductsCompletedEventArgs e)
        {
            ProductManagerClient.GetHarmonyProductsCompleted -= ProductManagerClient_GetHarmonyProductsCompleted;
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ObservableCollection<HarmonyProduct>, ResponseData>;
            ObservableCollection<HarmonyProduct> result = null;
            // A successful call that returns no list also gives null, not an empty collection.
            if (e.Error == null && !e.Cancelled && e.Result != null)
            {
                // Select is lazy, but the ObservableCollection constructor enumerates it here, so
                // every item is converted before the callback runs.
                result = new ObservableCollection<HarmonyProduct>(e.Result.Select(p => ConversionHelper.Convert<PlatformProducts.HarmonyProduct, HarmonyProduct>(p)));
            }
            LogFailure("GetHarmonyProducts", e);
            callback(result, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        public void GetAllProductsAsync(Action<ObservableCollection<Product>, ResponseData> callback, object userState)
        {
            ProductManagerClient.GetAllProductsCompleted += ProductManagerClient_GetAllProductsCompleted;
            ProductManagerClient.GetAllProductsAsync(new HarmonyWebUserState(userState, callback));
        }

        private void ProductManagerClient_GetAllProductsCompleted(object sender, PlatformProducts.GetAllProductsCompletedEventArgs e)
        {
            ProductManagerClient.GetAllProductsCompleted -= ProductManagerClient_GetAllProductsCompleted;
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ObservableCollection<Product>, ResponseData>;
            ObservableCollection<Product> result = null;
            if (e.Error == null && !e.Cancelled && e.Result != null)
            {
                result = new ObservableCollection<Product>(e.Result.Select(p => ConversionHelper.Convert<PlatformProducts.Product, Product>(p)));
            }
            LogFailure("GetAllProducts", e);
            callback(result, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        /// <summary>
        /// The product manager client offers no support policy call, so every skin gets a policy
        /// that names no end of life.
        /// </summary>
        public void GetSupportPolicies(int skinId, Action<SupportPolicy, ResponseData> callback, object userState = null)
        {
            // Runs synchronously, before the method returns, unlike the client-backed calls.
            callback(new SupportPolicy(), new ResponseData(false, null, userState));
        }

        private static void LogFailure(string call, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Only failed or cancelled calls are logged; the message is the error's text, or a
            // fixed note when the call was cancelled without an error.
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.Generic, UserEventType.Service, TargetType.EMService, SubType.Failure,
                    new NameValuePair { Name = "comment", Value = "WebProductManager:" + call },
                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
            }
        }
    }
}
