/*
 * Code-behind for a device picker step. When the view model raises RecommendedDevicesChanged, the
 * list's selection is replaced with the recommended devices. Each selection change rebuilds
 * SelectedDevices from the selected items. For a media activity stored under
 * "/temp/selectedActivity" in global state, it leaves out any Sonos device with transport 64 or 65
 * after the first. The first excluded duplicate is held in currentDevice and raises
 * IsDuplicateSonosSelected until OkButton_Click removes it from the selection and clears both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class AddActivtyDeviceSelectorUserControl : Web.Library.WFM.Silverlight.UserControls.GuidedContentUserControl
    {
        #region Properties
        AddActivtyDeviceSelectorUserControlModel userControlModel;
        /// <summary>
        /// Holds the Sonos duplicate awaiting confirmation; null when none is pending.
        /// </summary>
        public Device currentDevice;
        #endregion

        public AddActivtyDeviceSelectorUserControl()
        {
            InitializeComponent();
            userControlModel = ViewModel as AddActivtyDeviceSelectorUserControlModel;
            (ViewModel as AddActivtyDeviceSelectorUserControlModel).RecommendedDevicesChanged += new EventHandler<Web.Library.Common.EventArgs<ObservableCollection<Device>>>(AddActivtyDeviceSelectorUserControl_RecommendedDevicesChanged);
            currentDevice = null;
        }

        /// <summary>
        /// Clears the selection, then adds the recommended devices from last to first; each add can
        /// raise a SelectionChanged.
        /// </summary>
        void AddActivtyDeviceSelectorUserControl_RecommendedDevicesChanged(object sender, Web.Library.Common.EventArgs<ObservableCollection<Device>> e)
        {
            this.DeviceSelector.SelectedItems.Clear();

            for (int i = e.Value.Count - 1; i >= 0; i--)
            {
              this.DeviceSelector.SelectedItems.Add(e.Value[i]);  
            }
        }

        private void DeviceSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Emptied first; if the loop returns early, SelectedDevices stays cleared.
            userControlModel.SelectedDevices.Clear();
            var validDevices = new List<Device>();

            foreach (Device dev in this.DeviceSelector.SelectedItems )
            {
                // A device is checked only against those already kept, so the first Sonos device
                // is kept and later ones are duplicates.
                if (IsDuplicateSonosAdded(validDevices, dev))
                {
                    // While a duplicate is still pending, meeting another one ends the handler
                    // before SelectedDevices is reassigned.
                    if (currentDevice != null)
                    {
                        return;
                    }
                    currentDevice = dev;
                    dev.IsSelected = false;
                    userControlModel.IsDuplicateSonosSelected = true;
                }
                else
                {
                   validDevices.Add(dev);
                }
            }

           
            (ViewModel as AddActivtyDeviceSelectorUserControlModel).SelectedDevices = validDevices;
        }

        /// <summary>
        /// True only for a media activity when dev is a Sonos device with transport 64 or 65 and
        /// devices already holds such a device.
        /// </summary>
        private bool IsDuplicateSonosAdded(List<Device> devices, Device dev)
        {
            Web.Data.Web.Activity currentActivity = GlobalState.GetValue<Web.Data.Web.Activity>("/temp/selectedActivity");
                   
            if( currentActivity != null  && currentActivity.Type == ActivityType.Media )
            {
                if (dev.Transport == 65 || dev.Transport == 64)
                {
                    if (GlobalState.IsSonosDevice(dev))
                    {
                        Device alreadyAdded = devices.FirstOrDefault(device => GlobalState.IsSonosDevice(device) && (device.Transport == 65 || device.Transport == 64));
                        return alreadyAdded != null;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removing the pending duplicate from the selection raises another SelectionChanged; the
        /// flag and currentDevice are reset after that.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (currentDevice != null)
            {
                this.DeviceSelector.SelectedItems.Remove(currentDevice);
            }
            userControlModel.IsDuplicateSonosSelected = false;
            currentDevice = null;
        }

        private void SelectSonosSpeakers_Click(object sender, RoutedEventArgs e)
        {
            userControlModel.HandleSelectSonosSpeakers();
        }

        private void SelectSpeakers_Click(object sender, RoutedEventArgs e)
        {
            userControlModel.HandleSelectSpecificSpeakers();
        }
        
    }
    
}
