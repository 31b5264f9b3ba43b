using System.ComponentModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    /// <summary>
    /// A device as the devices control lists it: the account's device and the mode its buttons
    /// are mapped in, which a button assignment can change after the list is built.
    /// </summary>
    public class UIDevice : INotifyPropertyChanged
    {
        private Calbelia.Harmony.Web.Data.Web.Device m_Device;
        public Calbelia.Harmony.Web.Data.Web.Device Device
        {
            get { return m_Device; }
            set { m_Device = value; RaisePropertyChanged("Device"); }
        }

        private ButtonMapType m_ModeName;
        public ButtonMapType ModeName
        {
            get { return m_ModeName; }
            set { m_ModeName = value; RaisePropertyChanged("ModeName"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
