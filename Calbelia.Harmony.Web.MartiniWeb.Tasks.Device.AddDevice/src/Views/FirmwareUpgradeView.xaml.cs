/*
 * Shows a hub firmware upgrade as a timed progress bar and passes button clicks to the
 * FirmwareUpgradeViewModel. A DispatcherTimer started in the constructor raises the bar by one
 * percent per tick until it reaches 90. View-model property notifications restart the timer or
 * complete the bar at 100 percent. The Skip, Next and failure-popup Retry and Skip buttons only
 * call view-model handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows.Threading;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.ComponentModel;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class FirmwareUpgradeView : View
    {
        /// <summary>
        /// Shared by the constructor, the tick handler and the property-change handler; it advances
        /// the bar on time alone, not on reported upgrade progress.
        /// </summary>
        private DispatcherTimer HubFWUpgradeProgressBarTimer;

        public FirmwareUpgradeView()
        {
            InitializeComponent();

            // Starting at 1 means the first tick shows 2%.
            HubFWUpgradeProgressBar.ProgressBarValue = 1;
            HubFWUpgradeProgressBarTimer = new DispatcherTimer();

            if (GlobalState.IsFirmwareUpdateRequired)
            {
                HubFWUpgradeProgressBarTimer.Interval = TimeSpan.FromMilliseconds(2500);
            }
            else
            {
                HubFWUpgradeProgressBarTimer.Interval = TimeSpan.FromMilliseconds(2500);
            }

            HubFWUpgradeProgressBarTimer.Tick += new EventHandler(HubFWUpgradeProgressBarTimer_Tick);
            // Ticking every 2.5 seconds from a start of 1, the bar reaches 90 after 89 ticks,
            // about 222 seconds.
            HubFWUpgradeProgressBarTimer.Start();

            (base.ViewModel as FirmwareUpgradeViewModel).PropertyChanged += new PropertyChangedEventHandler(FirmwareUpgradeView_PropertyChanged);
        }

        private void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as FirmwareUpgradeViewModel).HandleSkipClick();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as FirmwareUpgradeViewModel).HandleNextClick();
        }

        private void HubFirmwareUpgradeFailureAlertPopupSkipButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as FirmwareUpgradeViewModel).HandleHubFWUpgradeFailurePopupSkipClicked();
        }

        private void HubFirmwareUpgradeFailureAlertPopupRetryButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as FirmwareUpgradeViewModel).HandleHubFWUpgradeFailurePopupRetryClicked();
        }

        private void HubFWUpgradeProgressBarTimer_Tick(object sender, EventArgs e)
        {
            // The bar is capped at 90, so the last 10 percent appears only when the view model
            // reports EndHubFirmwareUpdate.
            if (HubFWUpgradeProgressBar.ProgressBarValue < 90)
            {
                HubFWUpgradeProgressBar.ProgressBarValue++;
                HubFWProgressPercentage.Text = HubFWUpgradeProgressBar.ProgressBarValue + "%";
            }
            else
            {
                // Once 90 is reached, the timer stops and the bar stays at that value.
                HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(HubFWUpgradeProgressBarTimer_Tick);
                HubFWUpgradeProgressBarTimer.Stop();
            }
        }

        private void FirmwareUpgradeView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names must match these strings exactly; any other notification is ignored.
            if (e.PropertyName.Equals("BeginHubFirmwareUpdate"))
            {
                HubFWUpgradeProgressBarTimer.Start();
            }
            else if (e.PropertyName.Equals("EndHubFirmwareUpdate"))
            {
                HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(HubFWUpgradeProgressBarTimer_Tick);
                HubFWUpgradeProgressBarTimer.Stop();
                // The bar jumps straight to 100 from any current value, for example from 57 to
                // 100.
                HubFWUpgradeProgressBar.ProgressBarValue = 100;
                HubFWProgressPercentage.Text = HubFWUpgradeProgressBar.ProgressBarValue + "%";
            }
        }
    }
}
