using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using DeviceModeType = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager.DeviceModeType;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of ActivityModeMapView: the mode button of the remote that the user pressed,
    /// whose mapping popup is open until a choice is made (IsSelected).
    /// </summary>
    public class ActivityModeMapViewModel : ViewModel
    {
        private DeviceModeType m_SelectedModeButtonType;
        private bool m_IsSelected;

        public DeviceModeType SelectedModeButtonType
        {
            get { return m_SelectedModeButtonType; }
            set
            {
                m_SelectedModeButtonType = value;
                RaisePropertyChanged("SelectedModeButtonType");
            }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
