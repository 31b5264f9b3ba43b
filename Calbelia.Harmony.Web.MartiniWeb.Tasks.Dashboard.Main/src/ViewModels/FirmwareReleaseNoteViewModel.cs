/*
 * Exposes one read-only flag to its view, read straight from
 * GlobalState.StandaloneUpgradeableProduct on every access with no change notification raised.
 */
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class FirmwareReleaseNoteViewModel : ViewModel
    {
        public bool StandaloneUpgradeableProduct
        {
            get { return GlobalState.StandaloneUpgradeableProduct; }
        }
    }
}
