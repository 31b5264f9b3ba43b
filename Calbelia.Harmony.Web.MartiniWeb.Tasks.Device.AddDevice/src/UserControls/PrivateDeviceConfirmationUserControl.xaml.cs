/*
 * Code-behind for a yes/no confirmation step about a private device. Option1 is preselected on
 * load. On Ok, a checked Option1 asks the PrivateDeviceConfirmationUserControlModel to add the
 * device, and YesSelected is raised only later, when the model raises DeviceAdded. Any other state
 * raises NoSelected at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class PrivateDeviceConfirmationUserControl : GuidedContentUserControl
    {
        public event EventHandler NoSelected;
        public event EventHandler YesSelected;

        /// <summary>
        /// The DeviceAdded subscription is made here rather than in Loaded, so ViewModel must
        /// already resolve to a PrivateDeviceConfirmationUserControlModel; a null as-cast would
        /// throw.
        /// </summary>
        public PrivateDeviceConfirmationUserControl()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(PrivateDeviceConfirmationUserControl_Loaded);
            (ViewModel as ViewModels.PrivateDeviceConfirmationUserControlModel).DeviceAdded += new EventHandler(DeviceConfirmationView_DeviceAdded);
        }

        private void PrivateDeviceConfirmationUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Option1.IsChecked = true;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so null and false both fall through to NoSelected.
            if (Option1.IsChecked.HasValue)
            {
                if (Option1.IsChecked.Value)
                {
                    (ViewModel as ViewModels.PrivateDeviceConfirmationUserControlModel).AddPrivateDeviceToAccount();
                    // Returns without raising YesSelected; that waits for DeviceAdded, so the page
                    // advances only after the model reports the device added.
                    return;
                }
            }

            // if we reach here, the user either said "no" or something went horribly wrong.
            if (NoSelected != null)
                NoSelected(this, EventArgs.Empty);
        }

        private void DeviceConfirmationView_DeviceAdded(object sender, EventArgs e)
        {
            // Now that the device has been added, advance to the next page.
            if (YesSelected != null)
                YesSelected(this, EventArgs.Empty);
        }
    }
}
