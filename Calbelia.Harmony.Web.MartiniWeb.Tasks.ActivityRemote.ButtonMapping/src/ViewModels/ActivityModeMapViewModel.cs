using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Ninject.Core;
using DeviceModeType = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager.DeviceModeType;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// View model of ActivityModeMapView: the mode button of the remote that the user pressed,
    /// whose mapping popup is open until a choice is made (IsSelected); the activity each mode
    /// button starts, read from the account's activity mode mappings and saved back with them.
    /// </summary>
    public class ActivityModeMapViewModel : ViewModel
    {
        private DeviceModeType m_SelectedModeButtonType;
        private bool m_IsSelected;
        private ObservableCollection<UserActivityModeMappingInfo> m_ModeMappings = new ObservableCollection<UserActivityModeMappingInfo>();

        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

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

        /// <summary>
        /// The account's activities, offered in the mapping popup.
        /// </summary>
        public ObservableCollection<Activity> Activities
        {
            get { return GlobalState.Account.Activities; }
        }

        /// <summary>
        /// The activity picked in the popup becomes the pressed mode button's, and the popup closes.
        /// </summary>
        public Activity SelectedActivity
        {
            get { return null; }
            set
            {
                if (value == null)
                {
                    return;
                }
                UserActivityModeMappingInfo mapping = m_ModeMappings.FirstOrDefault(m => m.Mode == SelectedModeButtonType);
                if (mapping == null)
                {
                    mapping = new UserActivityModeMappingInfo { AccountId = GlobalState.Account.Id, Mode = SelectedModeButtonType };
                    m_ModeMappings.Add(mapping);
                }
                mapping.ActivityId = value.Id;
                RaisePropertyChanged(SelectedModeButtonType + "Activity");
                IsSelected = true;
            }
        }

        /// <summary>
        /// The names of the activities the mode buttons start.
        /// </summary>
        public string ModeTVActivity { get { return ActivityNameOf(DeviceModeType.ModeTV); } }
        public string ModeCableActivity { get { return ActivityNameOf(DeviceModeType.ModeCable); } }
        public string ModeDVDActivity { get { return ActivityNameOf(DeviceModeType.ModeDVD); } }
        public string ModeAuxActivity { get { return ActivityNameOf(DeviceModeType.ModeAux); } }

        private string ActivityNameOf(DeviceModeType mode)
        {
            UserActivityModeMappingInfo mapping = m_ModeMappings.FirstOrDefault(m => m.Mode == mode);
            Activity activity = mapping == null || mapping.ActivityId == null ? null
                : Activities.FirstOrDefault(a => a.Id != null && Convert.ToString(a.Id.Value) == Convert.ToString(mapping.ActivityId.Value));
            return activity == null ? string.Empty : activity.Name;
        }

        /// <summary>
        /// The account's activity mode mappings are read as the view comes up.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            UIStateHelper.ShowBusy();
            ButtonMappingStore.GetActivityUserModeMappingByAccountId((mappings, response) =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                    return;
                }
                m_ModeMappings = mappings ?? new ObservableCollection<UserActivityModeMappingInfo>();
                foreach (string mode in new[] { "ModeTVActivity", "ModeCableActivity", "ModeDVDActivity", "ModeAuxActivity" })
                {
                    RaisePropertyChanged(mode);
                }
            });
        }

        /// <summary>
        /// Saves the mode buttons' activities as the account's activity mode mappings and leaves the view.
        /// </summary>
        public void HandleSaveClick()
        {
            UIStateHelper.ShowBusy();
            ButtonMappingStore.SaveUserActivityModeMappingsAsync(m_ModeMappings, response =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                    return;
                }
                Navigate("save");
            });
        }

        public void HandleCancelClick()
        {
            Navigate("cancel");
        }
    }
}
