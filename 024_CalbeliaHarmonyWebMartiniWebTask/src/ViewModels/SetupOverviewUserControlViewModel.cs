using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// The setup overview control's model.
    /// </summary>
    public class SetupOverviewUserControlViewModel : ViewModel
    {
        /// <summary>
        /// Whether the account's remote is set up through activities.
        /// </summary>
        public bool IsActivitiesBasedRemote
        {
            get { return GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.ActivityBasedRemote, false); }
        }
    }
}
