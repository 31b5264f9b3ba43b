/*
 * Stands in for the compile manager client, raising each completion event synchronously inside its
 * call with no error and no cancellation. The three compile starts ignore the remote, locale and
 * settings and answer with a new CompileRequest whose approximate size is 1000000 and whose
 * download location is fixed. The two sync checks instead report the ConfigurationChanged flag of
 * the injected MockDataModel, which MockActivityManager.SaveActivitiesAsync sets. This class reads
 * that flag and never clears it.
 */
using System;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Only the sync checks read the injected field, so the compile starts work without it, while
    /// the checks need the instance to come from Ninject.
    /// </summary>
    public class MockCompileManagerClient : ICompileManagerClient
    {
        #region ICompileManagerClient Members

        public event EventHandler<StartCompileCompletedEventArgs> StartCompileCompleted;

        public void StartCompileAsync(RemoteId remoteId)
        {
            StartCompileAsync(remoteId, null);
        }

        public void StartCompileAsync(RemoteId remoteId, object userState)
        {
            // The request is the first element of the result array and is created anew on each
            // call.
            this.StartCompileCompleted(this, new StartCompileCompletedEventArgs(new object[] { new CompileRequest() { ApproximateSize = 1000000, DownloadUrl = "www.google.com" } }, null, false, userState));
        }

        public event EventHandler<StartCompileWithLocaleCompletedEventArgs> StartCompileWithLocaleCompleted;

        public void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId)
        {
            StartCompileWithLocaleAsync(remoteId, localeId, null);
        }

        public void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId, object userState)
        {
            // Gives the same fixed request as StartCompileAsync; the locale is not read.
            this.StartCompileWithLocaleCompleted(this, new StartCompileWithLocaleCompletedEventArgs(new object[] { new CompileRequest() { ApproximateSize = 1000000, DownloadUrl = "www.google.com" } }, null, false, userState));
        }

        public event EventHandler<StartCompileWithLocaleAndSettingsCompletedEventArgs> StartCompileWithLocaleAndSettingsCompleted;

        public void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings)
        {
            StartCompileWithLocaleAndSettingsAsync(remoteId, localeId, remoteSettings, null);
        }

        public void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, object userState)
        {
            // Gives the same fixed request again; neither the locale nor the settings affect it.
            this.StartCompileWithLocaleAndSettingsCompleted(this, new StartCompileWithLocaleAndSettingsCompletedEventArgs(new object[] { new CompileRequest() { ApproximateSize = 1000000, DownloadUrl = "www.google.com" } }, null, false, userState));
        }

        public event EventHandler<IsUserConfigChangedCompletedEventArgs> IsUserConfigChangedCompleted;

        /// <summary>
        /// Filled by Ninject field injection after construction.
        /// </summary>
        [Ninject.Core.Inject]
        public MockDataModel MockDataModel;

        /// <summary>
        /// Answers whether the configuration changed since the last registered sync.
        /// </summary>
        public void IsUserConfigChangedAsync(RemoteId remoteId, object userState)
        {
            // Reading MockDataModel here throws if injection has not filled the field. The boolean
            // is boxed as the first result element, so it is true after any save made through the
            // same model.
            this.IsUserConfigChangedCompleted(this, new IsUserConfigChangedCompletedEventArgs(new object[] { MockDataModel.ConfigurationChanged }, null, false, userState));
        }

        public event EventHandler<IsRemoteSyncRequiredCompletedEventArgs> IsRemoteSyncRequiredCompleted;

        /// <summary>
        /// A sync is required while the configuration changed since the last registered sync.
        /// </summary>
        public void IsRemoteSyncRequiredAsync(RemoteId remoteId, object userState)
        {
            // Gives the same answer as IsUserConfigChangedAsync, so the two checks agree for any
            // one state of the model.
            this.IsRemoteSyncRequiredCompleted(this, new IsRemoteSyncRequiredCompletedEventArgs(new object[] { MockDataModel.ConfigurationChanged }, null, false, userState));
        }

        #endregion
    }
}
