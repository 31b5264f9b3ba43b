using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels
{
    /// <summary>
    /// The model of the dialog telling of an intermittent service outage; the message itself is
    /// set on the dialog.
    /// </summary>
    public class AppIntermittentDialogViewModel : ViewModel
    {
    }
}
