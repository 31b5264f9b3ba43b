/*
 * Code-behind with no logic beyond loading the XAML, so layout, bindings and state come from the
 * markup and the StatefulUserControl base.
 */
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HarmonyTouchNoSelectedFavoriteChannelUserControl : StatefulUserControl
    {
        public HarmonyTouchNoSelectedFavoriteChannelUserControl()
        {
            InitializeComponent();
        }
    }
}
