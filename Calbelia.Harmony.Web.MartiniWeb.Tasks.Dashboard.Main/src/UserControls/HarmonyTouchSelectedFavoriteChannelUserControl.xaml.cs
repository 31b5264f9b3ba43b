/*
 * Code-behind that only loads its XAML, leaving all appearance and behavior to the markup and the
 * StatefulUserControl base.
 */
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HarmonyTouchSelectedFavoriteChannelUserControl : StatefulUserControl
    {
        public HarmonyTouchSelectedFavoriteChannelUserControl()
        {
            InitializeComponent();
        }
    }
}
