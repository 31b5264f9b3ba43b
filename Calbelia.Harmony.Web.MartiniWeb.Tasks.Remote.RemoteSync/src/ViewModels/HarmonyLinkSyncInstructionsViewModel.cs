/*
 * Shows the Harmony Link sync-instructions step and polls the account until the remote no longer
 * needs a sync, then enables the Next button. Activation sets the initial button states and image
 * path, creates a scheduler, and submits a job that runs GetChangesInAccount every five seconds
 * until IsSyncComplete returns true. Each poll blocks on wait handles while asynchronous service
 * calls report whether the user configuration changed and whether a remote sync is still required.
 * When the scheduler reports its jobs completed, Next is enabled through the dispatcher and the
 * polling job is cancelled. Dispose calls into the scheduler, so Activated must have run first.
 */
using System;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Schedulers;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    public class HarmonyLinkSyncInstructionsViewModel : ViewModel, IDisposable
    {
        #region Injected dependencies

        [InjectAttribute]
        public IWebCompileManager WebCompileManager { get; set; }

        #endregion

        /// <summary>
        /// Created anew on every activation.
        /// </summary>
        private Scheduler RemoteSyncScheduler;

        /// <summary>
        /// Forced to true when polling starts, and polling ends once a server reply sets it to
        /// false.
        /// </summary>
        public bool IsSyncRequired { get; set; }

        /// <summary>
        /// Once true, later polls skip the config-changed query and only ask whether a sync is
        /// still required.
        /// </summary>
        public bool IsUserConfigChanged { get; set; }
        public Job SyncPollingJob { get; set; }

        /// <summary>
        /// The JobsCompleted handler is attached before the job is submitted. IsSyncRequired is set
        /// to true first, so IsSyncComplete reports false until a poll has cleared it.
        /// </summary>
        private void StartCheckingWhetherSyncIsComplete()
        {
            SyncPollingJob = new Job();
            RemoteSyncScheduler.JobsCompleted += RemoteSyncScheduler_JobsCompleted;
            this.IsSyncRequired = true; 
            SyncPollingJob.Run.Every.Seconds(5).Until(IsSyncComplete);
            RemoteSyncScheduler.SubmitJob(SyncPollingJob, j => GetChangesInAccount());
        }

        /// <summary>
        /// Turns the async callbacks into sequential steps by blocking on one ManualResetEvent per
        /// service call. The two sync-required branches are exclusive, so each poll asks that
        /// question once. Example: on the first poll the config query returns true, so the
        /// changed-and-required branch runs; if the server then says no sync is needed,
        /// IsSyncRequired becomes false and the job stops.
        /// </summary>
        private void GetChangesInAccount()
        {
            if (!IsUserConfigChanged)
            {
                var resetEvent = new System.Threading.ManualResetEvent(false);

                WebCompileManager.IsUserConfigChangedAsync(GlobalState.ActiveRemote.Id,
                                                                    (response, data) =>
                                                                    {
                                                                        IsUserConfigChanged = response.IsUserConfigChanged;

                                                                        if (IsUserConfigChanged)
                                                                        {
                                                                            IsSyncRequired = true;
                                                                        }
                                                                        // mark the thread wait event as done
                                                                        resetEvent.Set();

                                                                    }, null);
                // Blocks until the callback sets the event, and a callback that never fires leaves
                // this poll waiting.
                resetEvent.WaitOne();
            }

            if (IsUserConfigChanged && IsSyncRequired)
            {
                var syncRequiredResetEvent = new System.Threading.ManualResetEvent(false);
                WebCompileManager.IsRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id,
                                                            (response, data) =>
                                                            {
                                                                IsSyncRequired = response.IsRemoteSyncRequired;
                                                                syncRequiredResetEvent.Set();
                                                            }, null);
                syncRequiredResetEvent.WaitOne();
            }

            if (!IsUserConfigChanged && IsSyncRequired)
            {
                var syncRequiredResetEvent = new System.Threading.ManualResetEvent(false);

                WebCompileManager.IsRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id,
                                       (response, data) =>
                                       {
                                           IsSyncRequired = response.IsRemoteSyncRequired;
                                           syncRequiredResetEvent.Set();

                                       }
                                       , null);
                syncRequiredResetEvent.WaitOne();
            }

            // Also clears IsUserConfigChanged, so a later poll would query the configuration
            // change again.
            if (!IsSyncRequired)
            {
                IsUserConfigChanged = false;
                IsSyncRequired = false;
            }
        }
        private bool IsSyncComplete()
        {
            return !this.IsSyncRequired;
        }

        #region Scheduler Event

        /// <summary>
        /// The Next flag is set through SmartDispatcher, and only afterwards is the polling job
        /// cancelled, if it is still set.
        /// </summary>
        void RemoteSyncScheduler_JobsCompleted(object sender, EventArgs e)
        {
          SmartDispatcher.BeginInvoke(() =>
          {
              this.IsNextButtonEnabled = true;
          });


          if (this.SyncPollingJob != null)
            {
                this.SyncPollingJob.Cancel();
            }
        }

        #endregion

        /// <summary>
        /// Next starts disabled and stays so until the scheduler reports completion. The image path
        /// is built from the asset path held in global state.
        /// </summary>
        private void SetupView()
        {
            IsNextButtonEnabled = false;
            IsPreviousButtonEnabled = true;
            IsCancelButtonEnabled = true;

            RemoteImagePath = Tasks_Remote_RemoteSync_HarmonyLinkSyncInstructionsView.HarmonyLinkRemoteImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));

        }

        /// <summary>
        /// SetupView runs before polling starts, so Next is already disabled when a completion
        /// could enable it.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            SetupView();

            RemoteSyncScheduler = new Scheduler();
            StartCheckingWhetherSyncIsComplete();

        }

        private string m_RemoteImagePath;
        public string RemoteImagePath
        {
            get
            {
                return m_RemoteImagePath;
            }
            set
            {
                m_RemoteImagePath = value;
                RaisePropertyChanged("RemoteImagePath");
            }
        }

        public void HandleNextClick()
        {
            Navigate("next");
        }

        public void HandleBackClick()
        {
            Navigate("previous");
        }

        /// <summary>
        /// Cancelling logs out through SharedEvents rather than navigating.
        /// </summary>
        public void HandleCancelConfirmed()
        {
            SharedEvents sharedEvents = new SharedEvents();
            sharedEvents.logout();
        }

        private bool m_IsPreviousButtonEnabled;
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, as do the other two button
        /// flags.
        /// </summary>
        public bool IsPreviousButtonEnabled
        {
            get
            {
                return m_IsPreviousButtonEnabled;
            }
            set
            {
                if (m_IsPreviousButtonEnabled != value)
                {
                    m_IsPreviousButtonEnabled = value;
                    RaisePropertyChanged("IsPreviousButtonEnabled");
                }
            }
        }

        private bool m_IsCancelButtonEnabled;
        public bool IsCancelButtonEnabled
        {
            get
            {
                return m_IsCancelButtonEnabled;
            }
            set
            {
                if (m_IsCancelButtonEnabled != value)
                {
                    m_IsCancelButtonEnabled = value;
                    RaisePropertyChanged("IsCancelButtonEnabled");
                }
            }
        }

        private bool m_IsNextButtonEnabled;
        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }
            set
            {
                if (m_IsNextButtonEnabled != value)
                {
                    m_IsNextButtonEnabled = value;
                    RaisePropertyChanged("IsNextButtonEnabled");
                }
            }
        }

        /// <summary>
        /// RemoteSyncScheduler is null until Activated runs. Dispose releases it and drops the job
        /// reference.
        /// </summary>
        public void Dispose()
        {
            RemoteSyncScheduler.Dispose();
            this.SyncPollingJob = null;
        }
    }
}
