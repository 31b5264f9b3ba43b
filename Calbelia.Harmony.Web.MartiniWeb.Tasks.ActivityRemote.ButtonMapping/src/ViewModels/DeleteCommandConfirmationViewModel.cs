using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of DeleteCommandConfirmationView: the confirmation shown after a command is deleted. Its view reads nothing from it.
    /// </summary>
    public class DeleteCommandConfirmationViewModel : ViewModel
    {
    }
}
