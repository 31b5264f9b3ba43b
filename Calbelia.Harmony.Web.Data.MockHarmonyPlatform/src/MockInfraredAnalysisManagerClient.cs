/*
 * Mock infrared analysis client in which only analysis answers: AnalyzeInfraredAsync raises its
 * completion event synchronously with a success result, whatever device or raw IR it gets, and the
 * teaching, learning and language methods all throw NotImplementedException.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockInfraredAnalysisManagerClient : IInfraredAnalysisManagerClient
    {
        /// <summary>
        /// Set by Ninject field injection once the object is built.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        #region IInfraredAnalysisManagerClient Members
        public event System.EventHandler<AnalyzeInfraredCompletedEventArgs> AnalyzeInfraredCompleted;

        public void AnalyzeInfraredAsync(DeviceId deviceId, string rawIR)
        {
            AnalyzeInfraredAsync(deviceId, rawIR, null);
        }

        public void AnalyzeInfraredAsync(DeviceId deviceId, string rawIR, object userState)
        {
            // Raised through Invoke on the field, so a call with no handler attached throws
            // NullReferenceException; the success result is the same for every device id and raw
            // IR string.
            AnalyzeInfraredCompleted.Invoke(this, new AnalyzeInfraredCompletedEventArgs(new object[] { new SuccessAnalyzeInfraredResult { KeyCode = "" } }, null, false, userState));
        }

        public void GetTeachingStatusAsync(RemoteId remoteId)
        {
            throw new System.NotImplementedException();
        }

        public void GetTeachingStatusAsync(RemoteId remoteId, object userState)
        {
            throw new System.NotImplementedException();
        }

        public void GetCommandsToLearnAsync(RemoteId remoteId)
        {
            throw new System.NotImplementedException();
        }

        public void ProcessLearnedCommandAsync(RemoteId remoteId, Web.InfraredAnalysisManager.LearnedCommandInfo learnedCommandInfo)
        {
            throw new System.NotImplementedException();
        }

        public void GetFindLanguageResultAsync(RemoteId remoteId)
        {
            throw new System.NotImplementedException();
        }

        public void GetFindLanguageResultAsync(RemoteId remoteId, object userState)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
