/*
 * Extends the global device model with per-item state for a selectable, editable list: checked,
 * edit mode, validated, custom item and icon path. Each setter raises a change notification so
 * bound controls update.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    public class ZoneGlobalDevice : GlobalDevice
    {
        private bool m_IsChecked;
        private bool m_IsEdit;
        public bool IsChecked
        {
            get { return m_IsChecked; }
            // The setter notifies even when the value is unchanged, so assigning the same value
            // still triggers bound updates.
            set
            {
                m_IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
        public bool IsEdit
        {
            get { return m_IsEdit; }
            set
            {
                m_IsEdit = value;
                RaisePropertyChanged("IsEdit");
            }
        }

        private bool m_IsValidated;
        public bool IsValidated
        {
            get { return m_IsValidated; }
            set
            {
                m_IsValidated = value;
                RaisePropertyChanged("IsValidated");
            }
        }

        private string m_IconImagePath;
        public string IconImagePath
        {
            get { return m_IconImagePath; }
            set
            {
                m_IconImagePath = value;
                RaisePropertyChanged("IconImagePath");
            }
        }

        private bool m_IsCustomItem;
        public bool IsCustomItem
        {
            get
            {
                return m_IsCustomItem;
            }
            set
            {
                m_IsCustomItem = value;
                RaisePropertyChanged("IsCustomItem");
            }
        }
        
        public ZoneGlobalDevice()
        {
            // Items start as validated; the backing field is set directly, so no notification is
            // raised while nothing is bound yet during construction.
            m_IsValidated = true;
            // New items show the edit icon taken from the resources.
            IconImagePath = Tasks_Device_AddDevice_DeviceMetaDataView.EditIconPath;        
        }
    }
}
