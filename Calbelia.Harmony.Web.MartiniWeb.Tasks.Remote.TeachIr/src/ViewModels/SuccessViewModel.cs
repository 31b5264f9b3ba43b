/*
 * Declares an empty view model for the success view, and all its behavior comes from the ViewModel
 * base.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    public class SuccessViewModel : ViewModel
    {
    }
}
