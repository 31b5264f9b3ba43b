/*
 * Backs the ready-to-sync step for Harmony Link. Activation tags the view with the
 * remote-management task name, and Back and Next pass navigation to the flow as "previous" and
 * "next". Cancel sets the DoNotLogin flag in global state before logging the user out.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common.Controls;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.WFM.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{

    /// <summary>
    /// The view model for the RemoteReadyToSyncView page.
    /// </summary>
    public class RemoteReadyToSyncHarmonyLinkViewModel : ViewModel
    {

        #region ViewModel Members
        /// <summary>
        /// Tags the view with the remote-management task name after the base activation has run.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            base.TaskName = TaskNames.RemoteManagement;
        }

        #endregion

        #region User Actions
        public void HandleCancelAction()
        {
            IState sessionState = StateFactory.GetStateInstance(StateType.GlobalState, null);
            // The flag is stored before logout starts, so it is already in global state while
            // logout runs.
            sessionState.SetState<bool>("DoNotLogin", true);
            new SharedEvents().logout();
        }
         public void HandleBackButtonClicked()
        {
            Navigate("previous");
        }

        public void HandleNextButtonClicked()
        {
            Navigate("next");
                       
        }
            

        #endregion

        #region Constructor

        public RemoteReadyToSyncHarmonyLinkViewModel()
        {
        }
        #endregion
    }
}
