using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// The setup overview control's model; as the overview's guided step, it tells the guided
    /// control's Next and Cancel to the view (OperationComplete).
    /// </summary>
    public class SetupOverviewUserControlViewModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        public event EventHandler<EventArgs<string>> OperationComplete;

        public GuidedFlowCommandState NextButtonState { get; set; }

        public GuidedFlowCommandState PreviousButtonState { get; set; }

        public GuidedFlowCommandState CancelButtonState { get; set; }

        public void Next()
        {
            OperationComplete?.Invoke(this, new EventArgs<string>("Next"));
        }

        public void Previous()
        {
        }

        public void Cancel()
        {
            OperationComplete?.Invoke(this, new EventArgs<string>("Cancel"));
        }

        /// <summary>
        /// Whether the account's remote is set up through activities.
        /// </summary>
        public bool IsActivitiesBasedRemote
        {
            get { return GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.ActivityBasedRemote, false); }
        }
    }
}
