/*
 * Code-behind for a list of Sonos devices in which a radio button picks one device and a delete
 * icon opens a removal confirmation popup. Picking a device enables the next button and marks only
 * the matching list entries as checked. When the popup reports that a device was removed, the view
 * model is asked to refresh the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
	using Device = Calbelia.Harmony.Web.Data.Web.Device;

	public partial class SonosDevicesView : View
	{
		public SonosDevicesView()
		{
            InitializeComponent();
            // Removing before adding keeps exactly one subscription of this handler on the popup's
            // view model.
            RemoveDeviceConfirmPopup.ViewModelObject.OnDeviceRemoved -= this.RefreshSonos;
            RemoveDeviceConfirmPopup.ViewModelObject.OnDeviceRemoved += this.RefreshSonos;
        }
        private void RefreshSonos(object model, EventArgs e)
        {
            
            ((SonosDevicesViewModel)base.ViewModel).Refresh();
        }
        private void chkSonosDevice_Checked(object sender, RoutedEventArgs e)
        {
            ((SonosDevicesViewModel)base.ViewModel).NextButtonState = true;
            RadioButton rb = sender as RadioButton;

            if (rb != null)
            {
                Device deviceUnchecked = rb.DataContext as Device;

                if (deviceUnchecked != null)
                {
                    // The selection is mirrored into the view model's own entries, since the radio
                    // button's data context is a separate Device object.
                    foreach (SonosDevice sonosDevice in ((SonosDevicesViewModel)base.ViewModel).SonosDevices)
                    {
                        // Ids are compared as strings, and an entry with a missing Id counts as
                        // not matching; for example, a selected Id of 5 and an entry Id of 5 both
                        // become "5", so that entry is checked.
                        if ((sonosDevice != null) && (sonosDevice.Id != null) && (sonosDevice.Id.Value != null) && (deviceUnchecked.Id != null) && (deviceUnchecked.Id.Value != null) && sonosDevice.Id.Value.ToString() == deviceUnchecked.Id.Value.ToString())
                        {
                            sonosDevice.IsChecked = true;
                        }
                        else { sonosDevice.IsChecked = false; }
                    
                    }
                }
            }
        }
        private void Image_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Image imgDeleteIcon = sender as Image;
            Device currentDevice = imgDeleteIcon.DataContext as Device;

            // The popup opens only when the icon is bound to a Device.
            if (currentDevice != null)
            {
                RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = currentDevice;
                this.RemoveDeviceConfirmPopup.OpenDialog();
            }
            // Marking the event handled stops it from routing on to parent elements.
            e.Handled = true;
        }
	}
}
