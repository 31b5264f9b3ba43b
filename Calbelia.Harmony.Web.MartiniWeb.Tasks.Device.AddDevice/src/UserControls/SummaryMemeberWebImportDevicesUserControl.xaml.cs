/*
 * Code-behind for the summary shown after importing devices. Its button publishes ClosePopup
 * through Messenger to close the hosting popup. It then records in GlobalState that the import or
 * IP-scan step is done, so later code can read that flag.
 */
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class SummaryMemeberWebImportDevicesUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public SummaryMemeberWebImportDevicesUserControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<ClosePopup>(new ClosePopup());
            // Any code reading this flag must use exactly the same key string, because it is
            // matched as written.
            GlobalState.SetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan", true);
        }
    }
}
