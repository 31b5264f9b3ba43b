/*
 * View model whose only member overrides StateListChanged to call the base version, so it reacts
 * to state-list changes exactly as ViewModel does.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    public class Harmony300SelectedFavoriteChannelUserControlModel : ViewModel
    {
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }
    }
}
