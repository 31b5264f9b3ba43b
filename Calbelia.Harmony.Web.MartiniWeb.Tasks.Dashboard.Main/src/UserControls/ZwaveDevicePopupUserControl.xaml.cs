using System;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    /// <summary>
    /// Implements Popup control for Z-Wave devices.
    /// </summary>
    public partial class ZwaveDevicePopupUserControl : StatefulUserControl
    {
        #region Constructors

        public ZwaveDevicePopupUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Members

        public void OpenDialog()
        {
            // The handler is attached on every open and removed in popupControl_Closed, so it runs
            // once per close.
            this.ZwaveDevicePopupControl.Closed += popupControl_Closed;
            this.ZwaveDevicePopupControl.OpenDialog();
        }

        public ZwaveDevicePopupUserControlModel ViewModelObject
        {
            get { return this.ViewModel as ZwaveDevicePopupUserControlModel; }
        }

        #endregion

        #region Private Members

        private void popupControl_Closed(object sender, EventArgs e)
        {
            if (ZwaveDevicePopupControl != null)
            {
                ZwaveDevicePopupControl.Closed -= popupControl_Closed;
            }

            // Every close, however triggered, reports DeleteDeviceCompleted.
            Messenger.Publish(new DeleteDeviceCompleted());
        }

        #endregion

        private void AppleStoreLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no link set the click does nothing. A set link must be an absolute URI, as a
            // relative one fails in the Uri constructor. "_blank" opens the store in a new browser
            // window.
            string siteLink = GlobalState.GetValue<string>("/martiniWeb/harmonyappituneslink");
            //open a new browser window with the store link.
            if (!string.IsNullOrEmpty(siteLink))
                HtmlPage.Window.Navigate(new Uri(siteLink), "_blank");
        }

        private void GoogleStoreLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This uses the same rules as the App Store link, with the Android link key.
            string siteLink = GlobalState.GetValue<string>("/martiniWeb/harmonyappandroidlink");
            //open a new browser window with the store link.
            if (!string.IsNullOrEmpty(siteLink))
                HtmlPage.Window.Navigate(new Uri(siteLink), "_blank");
        }
    }
}
