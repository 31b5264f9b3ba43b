using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// The product information view's model.
    /// </summary>
    public class ProductInformationViewModel : ViewModel
    {
    }
}
