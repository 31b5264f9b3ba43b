/*
 * Drives the guided-flow page that wraps a remote-sync user control. It re-raises that inner view
 * model's button-state changes as its own property notifications, and picks hub-specific or
 * default cancel-confirmation texts when the state list changes. The inner model must be assigned
 * through RemoteSyncUserControlModel before the button-state getters are read, because they
 * dereference it. On deactivation it publishes a sync-complete message for hub products while
 * isFinishRequired holds, and a sync failure reported by the inner model clears that flag. It can
 * also fetch the root device-mode button map for the active remote and copy each mapped button map
 * type onto the matching account device's ModeName.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    using Resources;
    public class GuidedFlowRemoteSyncViewModel : ViewModel
    {
        #region Injected Dependencies
        [InjectAttribute]
        public IWebRemoteManager RemoteManager { get; set; }

        [InjectAttribute]
        public IWebUserButtonMappingManager UserButtonMappingManager { get; set; }

        [InjectAttribute]
        public IWebAccountManager AccountManager { get; set; }

        #endregion

        /// <summary>
        /// Nothing in this class sets this to true; it is cleared only when the inner model reports
        /// a failed sync, and Deactivated reads it to decide whether to publish
        /// SyncCompleteRequestMessage.
        /// </summary>
        public bool isFinishRequired = false;

        /// <summary>
        /// These names are compared against the inner model's PropertyChanged notifications and
        /// re-raised unchanged, so bindings on this model refresh when the inner button states
        /// change.
        /// </summary>
        public const string PropertyCancelButtonState = "CancelButtonState";
        public const string PropertyPreviousButtonState = "PreviousButtonState";
        public const string PropertyNextButtonState = "NextButtonState";

        private string m_CancelConfirmationSubTitle1;
        private string m_CancelConfirmationSubTitle2;

        #region Overrides

        /// <summary>
        /// Chooses the subtitles, marks the session as guided in global state, and may push the
        /// household default language through a language-picker model.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // A null Product falls through to the non-hub texts.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.CalbeliaHub))
            {
                CancelConfirmationSubTitle1 = Resources.Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle1ForHub;
                CancelConfirmationSubTitle2 = Resources.Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle2ForHub;
            }
            else
            {
                CancelConfirmationSubTitle1 = Resources.Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle1;
                CancelConfirmationSubTitle2 = Resources.Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle2;
            }

            State[StateType.GlobalState].SetState("/martiniWeb/isGuided", true);

            // The language is updated only when the remote's language differs from the stored
            // household default and the product supports the language picker.
            if ((GlobalState.RemoteLanguage != GlobalState.GetValue<string>("martiniWeb/HouseHoldDefaultLanguage")) && GlobalState.ProductSupportsLanguagePicker)
            {

                // The picker is given only this model's AccountManager, is used for the one update
                // call, and is not kept.
                var viewmodel = new RemoteLanguagePickerViewModel
                {
                    AccountManager = AccountManager
                };

                viewmodel.UpdateHouseHoldDefaultLanguage();

            }
        }

        public GuidedFlowCommandState NextButtonState
        {
            get { return RemoteSyncUserControlModel.NextButtonState; }
        }
        /// <summary>
        /// The message goes out only if no failed sync cleared isFinishRequired and the product has
        /// the hub capability.
        /// </summary>
        protected override void Deactivated() 
	    { 
            base.Deactivated();
            if(isFinishRequired && GlobalState.Product.HasCapability(SupportedCapability.CalbeliaHub))
            {
                Messenger.Publish(new SyncCompleteRequestMessage());  
            }
	    }

        #endregion

        public string TitleText
        {
            get
            {
                return string.Format(
                    Resources.Tasks_Remote_RemoteSync_RemoteSyncView.TitleText,
                    GlobalState.Product.DisplayName);
            }
        }

        /// <summary>
        /// Empty unless IsActiveRemoteHarmony350 returns true, in which case the updating text is
        /// formatted with the product display name.
        /// </summary>
        public string TaskHeader
        {
            get
            {
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    return string.Format(
                        Resources.Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.UpdatingRemoteText,
                        GlobalState.Product.DisplayName);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #region CancelConfirmation SubTitles

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        public string CancelConfirmationSubTitle2
        {
            get
            {
                return m_CancelConfirmationSubTitle2;
            }
            set
            {
                m_CancelConfirmationSubTitle2 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }

        #endregion

        #region Button State

        /// <summary>
        /// Read straight from the inner model; change notifications for it arrive through
        /// m_RemoteSyncUserControlModel_PropertyChanged.
        /// </summary>
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return RemoteSyncUserControlModel.CancelButtonState;
            }
        }

        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return RemoteSyncUserControlModel.PreviousButtonState;
            }
        }

        #endregion

        /// <summary>
        /// Produces the same text as TitleText.
        /// </summary>
        public string RFRemoteGuidedControlHeaderText
        {
            get { return string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncView.TitleText, GlobalState.Product.DisplayName); }
        }

        private IGuidableViewModel m_RemoteSyncUserControlModel;
        /// <summary>
        /// Moves the PropertyChanged subscription from the old inner model to the new one, so only
        /// the current model drives this model's notifications; assigning the same instance again
        /// does nothing.
        /// </summary>
        public IGuidableViewModel RemoteSyncUserControlModel
        {
            get
            {
                return m_RemoteSyncUserControlModel;
            }
            set
            {
                if (m_RemoteSyncUserControlModel != value)
                {
                    if (m_RemoteSyncUserControlModel != null)
                    {
                        m_RemoteSyncUserControlModel.PropertyChanged -= m_RemoteSyncUserControlModel_PropertyChanged;
                    }
                    m_RemoteSyncUserControlModel = value;
                    m_RemoteSyncUserControlModel.PropertyChanged += m_RemoteSyncUserControlModel_PropertyChanged;
                    RaisePropertyChanged("RemoteSyncUserControlModel");
                }
            }
        }

        /// <summary>
        /// Re-raises the three button-state names. For IsSyncFailed it clears isFinishRequired only
        /// when the inner model is a RemoteSyncUserControlModel whose IsSyncFailed is true. Any
        /// other property name is ignored.
        /// </summary>
        protected void m_RemoteSyncUserControlModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(PropertyCancelButtonState))
            {
                RaisePropertyChanged(PropertyCancelButtonState);
            }
            else if (e.PropertyName.Equals(PropertyPreviousButtonState))
            {
                RaisePropertyChanged(PropertyPreviousButtonState);
            }
            else if (e.PropertyName.Equals(PropertyNextButtonState))
            {
                RaisePropertyChanged(PropertyNextButtonState);
            }
            else if (e.PropertyName.Equals("IsSyncFailed"))
            {
                if (RemoteSyncUserControlModel is RemoteSyncUserControlModel && (RemoteSyncUserControlModel as RemoteSyncUserControlModel).IsSyncFailed)
                {
                    isFinishRequired = false;
                }
                
            }
        }

        /// <summary>
        /// Logs, then requests the root device-mode button map only when there is an active remote
        /// with an Id and the product supports going to an activity with discrete buttons. In any
        /// other case nothing is fetched. The reply arrives in
        /// GetRootDeviceModeButtonMapAsync_Completed.
        /// </summary>
        public void UpdateButtonMappingForDevices()
        {
            ClientSideLogger.Log(TargetOperation.UpdateAccount, UserEventType.DOC_RCVD, TargetType.MSG, SubType.INIT_ROOT_ACTIVITY, new NameValuePair { Name = "Comment", Value = "GuidedFlowRemoteSyncViewModel:UpdateButtonMappingForDevices" });
            bool canRetrieveCustomButtonMappings = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.GoToActivityWithDiscreteButtons);
            if ((GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Id != null) && canRetrieveCustomButtonMappings)
            {
                UserButtonMappingManager.GetRootDeviceModeButtonMapAsync(GlobalState.ActiveRemote.Id, GetRootDeviceModeButtonMapAsync_Completed, null);
            }
        }

        /// <summary>
        /// On success the buttons go to UpdateGlobalStateWithDeviceModeName. On cancellation or
        /// error it logs the error message, or a cancellation note, then throws an
        /// ApplicationException with UIKeepAlive set.
        /// </summary>
        protected void GetRootDeviceModeButtonMapAsync_Completed(System.Collections.ObjectModel.ObservableCollection<AbstractButton> buttons, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.GetActivityButtonMapping, UserEventType.DOC_RCVD, TargetType.MSG, SubType.ACTIVITY_PERFORMED, new NameValuePair { Name = "Comment", Value = "GuidedFlowRemoteSyncViewModel:GetRootDeviceModeButtonMapAsync_Completed" });
            if (!responseData.Cancelled && responseData.Error == null)
            {
                UpdateGlobalStateWithDeviceModeName(buttons);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetActivityButtonMapping, UserEventType.DOC_RCVD, TargetType.MSG, SubType.ACTIVITY_PERFORMED, new NameValuePair { Name = "Service Exception", Value = (responseData.Error != null) ? responseData.Error.Message : "responseData.Cancelled was true" });
                throw new Library.Common.CustomExceptions.ApplicationException() { ErrorCode = CustomErrorCodes.MiscellaneousCode, UIKeepAlive = true };
            }
        }

        /// <summary>
        /// For each button whose assignment is a ButtonMapButtonAssignment, sets ModeName to the
        /// map's ButtonMapType on the account device whose DeviceId equals the map's primary device
        /// reference id. A null list, other assignment types, or no matching device leave the
        /// account unchanged.
        /// </summary>
        protected void UpdateGlobalStateWithDeviceModeName(System.Collections.ObjectModel.ObservableCollection<AbstractButton> buttons)
        {
            if (buttons != null)
            {
                foreach (AbstractButton abstractButton in buttons)
                {
                    var assignment = abstractButton.ButtonAssignment as ButtonMapButtonAssignment;

                    if (assignment != null)
                    {
                        long deviceId = (long)assignment.ButtonMap.PrimaryDeviceReferenceId.Value;

                        // If several devices share the id, only the first one is updated.
                        var device = GlobalState.Account.Devices.Where(d => d.DeviceId == deviceId).ToList().FirstOrDefault();
                        if (device != null)
                        {
                            device.ModeName = assignment.ButtonMap.ButtonMapType;
                        }
                    }
                }
            }
        }
    }
}
