/*
 * Declares asynchronous product lookups: listing all products, listing the products returned by
 * GetHarmonyProductsAsync, and reading one product or its button list by an integer skinId. Every
 * operation has a plain overload and one that takes userState. Each operation reports through its
 * own Completed event, so handlers for a single product and for its button list are attached
 * separately.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;

    public interface IProductManagerClient
    {
        event EventHandler<HarmonyPlatform.ProductManager.GetAllProductsCompletedEventArgs> GetAllProductsCompleted;
        event EventHandler<HarmonyPlatform.ProductManager.GetHarmonyProductsCompletedEventArgs> GetHarmonyProductsCompleted;
        event EventHandler<HarmonyPlatform.ProductManager.GetProductButtonListCompletedEventArgs> GetProductButtonListCompleted;
        event EventHandler<HarmonyPlatform.ProductManager.GetProductCompletedEventArgs> GetProductCompleted;
        void GetAllProductsAsync();
        void GetAllProductsAsync(object userState);
        void GetHarmonyProductsAsync();
        void GetHarmonyProductsAsync(object userState);
        void GetProductAsync(int skinId);
        void GetProductAsync(int skinId, object userState);
        void GetProductButtonListAsync(int skinId);
        void GetProductButtonListAsync(int skinId, object userState);
    }
}
