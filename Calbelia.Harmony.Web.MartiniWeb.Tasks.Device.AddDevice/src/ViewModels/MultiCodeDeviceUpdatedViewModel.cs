/*
 * Shows a message naming the device that was just updated, then leaves the task when Finish is
 * pressed. The name comes from the device stored under "/temp/selectedDevice" when the view model
 * is constructed.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class MultiCodeDeviceUpdatedViewModel : ViewModel
    {
        private string m_UpdatedText;
        public string UpdatedText
        {
            get
            {
                return m_UpdatedText;
            }
            set
            {
                // Setting the same text again raises no change notification.
                if (m_UpdatedText != value)
                {
                    m_UpdatedText = value;
                    RaisePropertyChanged("UpdatedText");
                }
            }
        }

        public MultiCodeDeviceUpdatedViewModel()
        {
            // The key must already hold a device before construction, because its Name is read
            // directly.
            Data.Web.Device selectedDevice = GlobalState.GetValue<Data.Web.Device>("/temp/selectedDevice");

            UpdatedText = Tasks_Device_AddDevice_MultiCodeDeviceUpdatedView.UpdatedTextFormat(selectedDevice.Name);
        }

        public void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            Navigate("finish");
        }
    }
}
