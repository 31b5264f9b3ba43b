/*
 * Code-behind for the scanned-devices step. It shows a time-based hub firmware upgrade progress
 * bar and passes clicks on to IPMapViewModel. A DispatcherTimer starts when the view model reports
 * BeginHubFirmwareUpdate and moves the bar up one step per tick until it reaches 90.
 * EndHubFirmwareUpdate stops the timer and sets the bar to 100. Device checkbox clicks, the
 * proceed button and the info icon each call into the view model.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
	/// <summary>
	/// Provides user interactions relate to the Scanned Devices View
	/// of the Device Add Task
	/// </summary>
	public partial class IPMapView : View
	{
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so the tick handler can change the bar
        /// directly; ticks come 1.5 s apart.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer HubFWUpgradeProgressBarTimer;

		/// <summary>
		/// Default constructor
		/// </summary>
		public IPMapView()
        {
            InitializeComponent();
            // The bar starts at 1, so the timer needs 89 ticks, about 133.5 s, to reach the cap of
            // 90.
            this.HubFWUpgradeProgressBar.ProgressBarValue = 1;
            this.HubFWUpgradeProgressBarTimer = new System.Windows.Threading.DispatcherTimer();
            this.HubFWUpgradeProgressBarTimer.Interval = TimeSpan.FromMilliseconds(1500);
            this.HubFWUpgradeProgressBarTimer.Tick += new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);

            (this.ViewModel as IPMapViewModel).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IPMapView_PropertyChanged);

        }

        private void HubFWUpgradeProgressBarTimer_Tick(object sender, EventArgs e)
        {
            // Timed progress stops at 90, and the last step to 100 waits for the end-of-update
            // notice.
            if (this.HubFWUpgradeProgressBar.ProgressBarValue < 90)
            {
                this.HubFWUpgradeProgressBar.ProgressBarValue++;
            }
            else
            {
                this.HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);
                this.HubFWUpgradeProgressBarTimer.Stop();

            }
        }

        private void IPMapView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
         {
             // These property names are used as signals to start or end the timed progress, not as
             // values read from the view model.
             if (e.PropertyName.Equals("BeginHubFirmwareUpdate"))
             {
                 this.HubFWUpgradeProgressBarTimer.Start();
             }
             else if (e.PropertyName.Equals("EndHubFirmwareUpdate"))
             {
                 this.HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);
                 this.HubFWUpgradeProgressBarTimer.Stop();
                 // The bar is set to 100 even when the timer has not yet reached 90.
                 this.HubFWUpgradeProgressBar.ProgressBarValue = 100;
             }
        }

        private void chkDevice_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // After a checkbox changes, the current scanned device list is handed over so the view
            // model can update the Next button from it.
            ObservableCollection<UIScannedDevice> objDevices = (this.ViewModel as IPMapViewModel).ScannedDevices;

            (this.ViewModel as IPMapViewModel).SetNextButton(objDevices);
        }

        private void BtnProceedForward_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (this.ViewModel as IPMapViewModel).HandleNextClick();
        }

        private void MoreInfoIcon_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The icon's DataContext is the scanned device row it sits in, so the view model gets
            // the device whose icon was clicked.
            var scannedDevice = (sender as Image).DataContext as UIScannedDevice;

            (this.ViewModel as IPMapViewModel).ShowInfo(scannedDevice);
        }
    }
}
