/*
 * View model for the watch TV introduction page; it declares no members of its own beyond what
 * ViewModel provides.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class IntroToWatchTvActivityViewModel : ViewModel
    {
        #region Members
        #endregion

        #region Properties
        #endregion

        #region Public
        #endregion

        #region Event Methods
        #endregion
    }
}
