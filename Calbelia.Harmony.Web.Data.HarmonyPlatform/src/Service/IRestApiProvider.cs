/*
 * Exposes three read-only service address strings for push and software update endpoints.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    public interface IRestApiProvider
    {
        string PushServerAddress { get; }
        string SoftWareUpdateService_FeaturesAddress { get; }
        string SoftwareUpdateServiceAddress { get; }
    }
}
