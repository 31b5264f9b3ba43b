/*
 * Exposes compile calls keyed by a RemoteId as start methods whose outcomes arrive through the
 * matching completed events.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager;
    using System;

    /// <summary>
    /// Removes the dependency on the platform SDK
    /// </summary>
    public interface ICompileManagerClient
    {
        /// <summary>
        /// The three StartCompile variants each have their own completed event, adding localeId and
        /// then RemoteSettings in turn, so handlers must subscribe to the event that matches the
        /// variant they call.
        /// </summary>
        event EventHandler<StartCompileCompletedEventArgs> StartCompileCompleted;
        event EventHandler<StartCompileWithLocaleCompletedEventArgs> StartCompileWithLocaleCompleted;
        event EventHandler<StartCompileWithLocaleAndSettingsCompletedEventArgs> StartCompileWithLocaleAndSettingsCompleted;
        event EventHandler<IsUserConfigChangedCompletedEventArgs> IsUserConfigChangedCompleted;
        event EventHandler<IsRemoteSyncRequiredCompletedEventArgs> IsRemoteSyncRequiredCompleted;
        void StartCompileAsync(RemoteId remoteId);
        void StartCompileAsync(RemoteId remoteId, object userState);
        void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId);
        void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId, object userState);
        void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings);
        void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, object userState);
        /// <summary>
        /// IsUserConfigChangedAsync and IsRemoteSyncRequiredAsync come only with userState, so pass
        /// null when none is needed.
        /// </summary>
        void IsUserConfigChangedAsync(RemoteId remoteId, object userState);
        void IsRemoteSyncRequiredAsync(RemoteId remoteId, object userState);
    }
}
