/*
 * Sends a device id with a raw IR string for analysis. AnalyzeInfraredAsync starts the call,
 * AnalyzeInfraredCompleted delivers the typed outcome, and an overload adds userState.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;

    public interface IInfraredAnalysisManagerClient
    {
        event EventHandler<HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredCompletedEventArgs> AnalyzeInfraredCompleted;
        void AnalyzeInfraredAsync(HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawIR);
        void AnalyzeInfraredAsync(HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawIR, object userState);
    }
}
