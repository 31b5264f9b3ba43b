using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// View model of the Z-Wave device popup: the device the dashboard asked to delete.
    /// </summary>
    public class ZwaveDevicePopupUserControlModel : ViewModel
    {
        private Device m_SelectedDevice;

        public Device SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }
    }
}
