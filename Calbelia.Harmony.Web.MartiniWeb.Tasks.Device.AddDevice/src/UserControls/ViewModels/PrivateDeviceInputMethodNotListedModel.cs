/*
 * Defines a view model that adds no fields or behavior beyond its ViewModel base class.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Web.Library.WFM.Silverlight.Views;


    public class PrivateDeviceInputMethodNotListedModel : ViewModel
    {
        #region Constructors

        /// <summary>
        /// Construction runs only ViewModel's parameterless constructor, with no setup of its own.
        /// </summary>
        public PrivateDeviceInputMethodNotListedModel()
        {
        }

        #endregion
    }
}
