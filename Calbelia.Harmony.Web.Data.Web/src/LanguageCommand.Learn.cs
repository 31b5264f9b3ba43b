using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Teaching the command: the remote plugged into the PC learns the IR signal that its user
    /// points at it, through the remote communicator's learn IR operation.
    /// </summary>
    public partial class LanguageCommand
    {
        private bool m_IsLearning;
        private bool m_IsSkipping;

        /// <summary>
        /// The communicator of the remote that learns the command; set before LearnLanguage.
        /// </summary>
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        public event System.EventHandler<LearnLanguageCompletedEventArgs> LearnLanguageCompleted;

        /// <summary>
        /// Starts the remote learning; LearnLanguageCompleted is raised when the remote has received
        /// the signal, failed, or the learning was cancelled or skipped.
        /// </summary>
        public void LearnLanguage()
        {
            if (m_IsLearning)
            {
                return;
            }

            m_IsLearning = true;
            m_IsSkipping = false;
            RemoteCommunicator.RemoteOperationComplete += RemoteCommunicator_RemoteOperationComplete;
            try
            {
                RemoteCommunicator.StartOperation(RemoteOperationType.learnIR);
            }
            catch (System.Exception exception)
            {
                EndLearning();
                RaiseLearnLanguageCompleted(new LearnLanguageCompletedEventArgs(null, false, exception, false, null));
            }
        }

        /// <summary>
        /// Stops a learning that runs; it completes as cancelled.
        /// </summary>
        public void CancelLearnLanguage()
        {
            if (m_IsLearning)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }
        }

        /// <summary>
        /// Stops a learning that runs; it completes as skipped.
        /// </summary>
        public void SkipLearnLanguage()
        {
            if (m_IsLearning)
            {
                m_IsSkipping = true;
                RemoteCommunicator.CancelCurrentOperation();
            }
        }

        private void RemoteCommunicator_RemoteOperationComplete(object sender, RemoteOperationCompleteEventArgs e)
        {
            bool skipped = m_IsSkipping;
            EndLearning();
            if (skipped)
            {
                RaiseLearnLanguageCompleted(new LearnLanguageCompletedEventArgs(null, true, null, false, null));
            }
            else if (e.Error is Calbelia.Harmony.Web.Driver.Operation.OperationCanceledException)
            {
                RaiseLearnLanguageCompleted(new LearnLanguageCompletedEventArgs(null, false, null, true, null));
            }
            else
            {
                RaiseLearnLanguageCompleted(new LearnLanguageCompletedEventArgs(e.LearnIRData, false, e.Error, false, null));
            }
        }

        private void EndLearning()
        {
            m_IsLearning = false;
            m_IsSkipping = false;
            RemoteCommunicator.RemoteOperationComplete -= RemoteCommunicator_RemoteOperationComplete;
        }

        private void RaiseLearnLanguageCompleted(LearnLanguageCompletedEventArgs e)
        {
            if (LearnLanguageCompleted != null)
            {
                LearnLanguageCompleted(this, e);
            }
        }
    }
}
