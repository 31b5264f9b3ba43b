/*
 * Tracks the active remote's sync state by first telling the remote manager the sync is
 * Processing, then polling GetSyncStatus until the status is Completed or Expired. Start builds
 * the completion test and the Poller once; later Start calls only reset the status and restart
 * that same Poller. The stored Callback runs after every fetched status and again when the Poller
 * finishes.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Models
{
    using Common.State;
    using Library.Common;
    using Ninject.Core;
    using Web.Data.Access;
    using Web.Data.Web.RemoteManager;
    using System;

    public class SyncStatusMonitor : ISyncStatusMonitor
    {
        private Poller m_Poller;
        private Func<bool> isComplete;

        [Inject]
        public IWebRemoteManager RemoteManager { get; set; }

        public SyncStatus SyncStatus { get; set; }

        public Action Callback { get; set; }

        public Func<bool> IsComplete
        {
            get
            {
                return this.isComplete;
            }
        }

        public void Start(Action callback)
        {
            // A repeat Start keeps the callback from the first call; the new callback argument is
            // not stored.
            if (AlreadyInitialized)
            {
                Restart();
                return;
            }

            // Must run before InitializePoller, which reads IsComplete when it constructs the
            // Poller; in the reverse order the Poller would receive null.
            InitializeIsComplete();

            Callback = callback;
            
            InitializePoller();

            // Polling begins only once this notification returns, in NotifySyncStatusCompleted.
            RemoteManager.NotifySyncStatusAsync(GlobalState.ActiveRemote.Id, SyncStatus.Processing, NotifySyncStatusCompleted, null);
        }

        protected void NotifySyncStatusCompleted(SyncStatus syncStatus, ResponseData response)
        {
            m_Poller.Start();
        }

        private bool AlreadyInitialized
        {
            get
            {
                return m_Poller != null;
            }
        }

        private void InitializeIsComplete()
        {
            this.isComplete = () =>
                {
                    return SyncStatus == SyncStatus.Completed || SyncStatus == SyncStatus.Expired;
                };
        }

        private void InitializePoller()
        {
            m_Poller = new Poller(LoadSyncStatus, IsComplete);
            m_Poller.OnCompletedCallback = () => 
            {
                UpdateSyncStatusIfExpired();
                Callback();
            };
           }

        private void UpdateSyncStatusIfExpired()
        {
            // Turning this poller status into Expired makes IsComplete report true, so the
            // callback sees a terminal state.
            if (m_Poller.Status == PollingStatus.SyncStatusCompletedWithoutPollingCompleting)
            {
                SyncStatus = SyncStatus.Expired;
            }
        }
        
        /// <summary>
        /// Stop and Restart require a prior Start, since m_Poller is null until then.
        /// </summary>
        public void Stop()
        {
            m_Poller.Cancel();
        }

        public void Restart()
        {
            SyncStatus = SyncStatus.Default;

            m_Poller.Restart();
        }
        
        protected void LoadSyncStatus()
        {
            Web.Data.Web.Remote remote = GlobalState.ActiveRemote;
            RemoteManager.GetSyncStatus(remote.Id, LoadSyncStatusCompleted, null);
        }

        protected void LoadSyncStatusCompleted(Web.Data.Web.RemoteManager.SyncStatus result, ResponseData responsedata)
        {
            SyncStatus = result;

            Callback();
        }
    }
}
