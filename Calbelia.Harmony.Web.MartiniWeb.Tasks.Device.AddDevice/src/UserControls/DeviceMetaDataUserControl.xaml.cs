/*
 * Code-behind for a guided step that, once loaded, initializes its DeviceMetaDataUserControlModel
 * view model and maps the model's BlockUI and ReleaseUI events onto UIStateHelper.SuspendUI and
 * ResumeUI. The Loaded handler removes itself after its first run, so initialization and the two
 * subscriptions happen once per control instance even if it is loaded again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class DeviceMetaDataUserControl : GuidedContentUserControl
    {
        public DeviceMetaDataUserControl()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(DeviceMetaDataUserControl_Loaded);
        }

        /// <summary>
        /// ViewModel must be a DeviceMetaDataUserControlModel by the time Loaded fires; otherwise
        /// each as-cast yields null and the first call throws a NullReferenceException.
        /// </summary>
        private void DeviceMetaDataUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Make the call to initialize.
            (ViewModel as ViewModels.DeviceMetaDataUserControlModel).Initialize();
            (ViewModel as ViewModels.DeviceMetaDataUserControlModel).BlockUI += new EventHandler(DeviceMetaDataUserControl_BlockUI);
            (ViewModel as ViewModels.DeviceMetaDataUserControlModel).ReleaseUI += new EventHandler(DeviceMetaDataUserControl_ReleaseUI);

            // Unwire the loaded event, since we no longer need it.
            this.Loaded -= new RoutedEventHandler(DeviceMetaDataUserControl_Loaded);
        }

        /// <summary>
        /// Raised by the model when it wants input blocked; it pairs with the ReleaseUI handler
        /// below.
        /// </summary>
        private void DeviceMetaDataUserControl_BlockUI(object sender, EventArgs e)
        {
            UIStateHelper.SuspendUI();
        }

        /// <summary>
        /// Undoes the suspension started by the BlockUI handler.
        /// </summary>
        private void DeviceMetaDataUserControl_ReleaseUI(object sender, EventArgs e)
        {
            UIStateHelper.ResumeUI();
        }
    }
}
