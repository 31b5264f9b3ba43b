using System.ComponentModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    /// <summary>
    /// An entry of the device list of the button customization: the device (or group) it stands
    /// for.
    /// </summary>
    public class DeviceGroupItem : INotifyPropertyChanged
    {
        private object m_ItemObject;

        public object ItemObject
        {
            get { return m_ItemObject; }
            set
            {
                m_ItemObject = value;
                RaisePropertyChanged("ItemObject");
            }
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
