/*
 * Fetches a help document asynchronously by document id, optionally for a given locale, and
 * delivers the result through GetHelpDocumentCompleted; neither overload takes userState.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;

    public interface IHelpContentClient
    {
        event EventHandler<HarmonyPlatform.HelpContent.GetHelpDocumentCompletedEventArgs> GetHelpDocumentCompleted;
        void GetHelpDocumentAsync(string locale, string documentId);
        void GetHelpDocumentAsync(string documentId);
    }
}
