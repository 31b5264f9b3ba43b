/*
 * Loads the control's XAML layout and adds no logic beyond the StatefulUserControl base class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HubFirmwareUpdateUserControl : StatefulUserControl
    {
        public HubFirmwareUpdateUserControl()
        {
            InitializeComponent();
        }
    }
}
