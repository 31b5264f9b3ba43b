/*
 * Code-behind for a hub pairing view. On activation it reads the current gateway type from the
 * AddHueViewModel and chooses which status lines and hub text are shown. The OK, Rescan and Cancel
 * buttons pass straight to that view model's handlers.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddHueView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddHueView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Overrides
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            // If ViewModel is of another type, the layout is left as it was.
            if (ViewModel is AddHueViewModel)
            {
                if (((AddHueViewModel)ViewModel).GetCurrentGatewayType() == GatewayType.hue ||
                    ((AddHueViewModel)ViewModel).GetCurrentGatewayType() == GatewayType.lifx ||
                    ((AddHueViewModel)ViewModel).GetCurrentGatewayType() == GatewayType.sensi ||
                    ((AddHueViewModel)ViewModel).GetCurrentGatewayType() == GatewayType.hansgrohe)
                {
                    // For these four gateway types, the error and success lines collapse to zero
                    // height, and the hub text is blanked but keeps 40 units of room. For example,
                    // lifx ends with neither status line visible.
                    HueErrorStatus.Height = 0;
                    HueSuccessStatus.Height = 0;
                    HubInfo.Text = string.Empty;
                    HubInfo.Height = 40;
                }
                else
                {
                    // NaN heights let the three elements size to their content again, which undoes
                    // an earlier collapse, and the pairing text is shown.
                    HueErrorStatus.Height = Double.NaN;
                    HueSuccessStatus.Height = Double.NaN;
                    HubInfo.Height = Double.NaN;
                    HubInfo.Text = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.AddHueView.PairHueInfo1;
                }
            }
        }
        #endregion

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ((AddHueViewModel)ViewModel).HandleOkSelected();
        }

        private void RescanButton_Click(object sender, RoutedEventArgs e)
        {
            ((AddHueViewModel)ViewModel).HandleRescanSelected();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((AddHueViewModel)ViewModel).HandleCancelSelected();
        }
    }
}
