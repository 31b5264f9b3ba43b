using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The confirm-inputs control's model: the inputs view's lists and actions (your inputs, the
    /// common inputs, the missing and fix input views), and Next for a returning user's dropped
    /// discrete input, whose command to learn and selected input the control has put in state.
    /// </summary>
    public class ConfirmInputsUserControlModel : CollectInputsViewModel
    {
        public void NavigateNext()
        {
            Navigate("inputselection");
        }
    }
}
