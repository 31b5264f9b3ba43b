/*
 * Holds one selectable entry as bindable properties. Each setter stores and notifies only when the
 * new value differs, so setting the same value again raises no PropertyChanged.
 */
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// One entry of the slide-out keyboard's device list: the device's name, its id (none for the
    /// "no device" entry) and the device itself.
    /// </summary>
    public class SlideoutKeyBoardHookupSelectionItem : INotifyPropertyChanged
    {
        private string m_Caption;
        public string Caption
        {
            get { return m_Caption; }
            set
            {
                // String != compares text, so assigning an equal caption string raises nothing.
                if (m_Caption != value)
                {
                    m_Caption = value;
                    this.RaisePropertyChanged("Caption");
                }
            }
        }

        private bool m_IsEnabled;
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        private DeviceId m_DeviceId;
        public DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set
            {
                if (m_DeviceId != value)
                {
                    m_DeviceId = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }

        private object m_ItemObject;
        public object ItemObject
        {
            get { return m_ItemObject; }
            set
            {
                // Object != compares references, so a different object with equal content still
                // counts as a change and raises ItemObject.
                if (m_ItemObject != value)
                {
                    m_ItemObject = value;
                    this.RaisePropertyChanged("ItemObject");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the raise is skipped, so setters work
            // before any view binds.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
