/*
 * A view model whose StateListChanged override only calls the base ViewModel's version, so it adds
 * no behavior of its own.
 */
#region

using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class FavoriteChannelViewModel : ViewModel
    {

        /// <summary>
        /// Called when [state list changed].
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }
    }
}
