/*
 * Defines the view model for the teach-IR success view. Its only member overrides StateListChanged
 * just to call the base, so it behaves like the base ViewModel.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    public class TeachIrSuccessViewModel : ViewModel
    {
        #region --- State Controller Activate/Deactivate ---

        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        #endregion
    }
}
