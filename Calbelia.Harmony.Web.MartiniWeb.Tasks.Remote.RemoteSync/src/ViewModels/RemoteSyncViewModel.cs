/*
 * Supplies the header, title and Next-button text for the remote sync step, and passes on button
 * states and title changes from a child guided view model it wraps. Whenever the state list
 * changes, it may make sure every account remote has a remotes-state-info entry. It then picks the
 * Next label from flow flags and may update the household default language. Cancel and Next states
 * are read straight from RemoteSyncUserControlModel, so that child must be assigned before bound
 * views read them. The child's setter moves the PropertyChanged subscription from the old child to
 * the new one, and the handler re-raises button changes and rebuilds TaskHeader when Title
 * changes.
 */
using System.ComponentModel;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;

using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    public class RemoteSyncViewModel : ViewModel
    {
        public const string PropertyCancelButtonState = "CancelButtonState";

        public const string PropertyNextButtonState = "NextButtonState";

        public const string PropertyTitle = "Title";

        /// <summary>
        /// This is a plain field, so it raises no change notification. It is reloaded from the
        /// interaction state on each activation.
        /// </summary>
        public bool IsTlsDeprecatedAndHenceFirmwareUpgrade = false;

        private string m_TaskHeader;

        private string m_NextButtonText;

        private IGuidableViewModel m_RemoteSyncUserControlModel;

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        protected override void Activated()
        {
            // This is set before base.Activated runs, so the flag already holds the current value
            // during base activation.
            IsTlsDeprecatedAndHenceFirmwareUpgrade = base.State.Interaction.GetState<bool>("TLSDeprecatedAndHenceFirmwareUpgrade");
            base.Activated();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();

            // Entries are rebuilt in the upgrade-from-350 flow, or when there is no active remote
            // state info yet.
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.ToBeUpgradedFrom350Team || GlobalState.ActiveRemoteStateInfo == null)
            {
                RefreshRemoteStateInfoForCurrentAccount();
            }

            // Hub-mode firmware upgrade, sync recovery and Touch/Ultimate One upgrade flows use
            // the NextText label. All other flows use Next.
            if (GlobalState.GetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow") || GlobalState.GetValue<bool>("martiniWeb/IsSyncRecoveryFlow") || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                this.NextButtonText = Resources.Tasks_Remote_RemoteSync_RemoteSyncView.NextText;
            }
            else
            {
                this.NextButtonText = Resources.Tasks_Remote_RemoteSync_RemoteSyncView.Next;
            }

            // A temporary picker model shares this account manager and updates the household
            // default. This happens only when the remote's language differs from that default and
            // the product supports the picker.
            if (GlobalState.RemoteLanguage != GlobalState.GetValue<string>("martiniWeb/HouseHoldDefaultLanguage") && GlobalState.ProductSupportsLanguagePicker)
            {
                var model = new RemoteLanguagePickerViewModel()
                {
                    AccountManager = this.AccountManager
                };

                model.UpdateHouseHoldDefaultLanguage();
            }
        }

        public void RefreshRemoteStateInfoForCurrentAccount()
        {
            // A missing stored list starts empty. Existing entries are kept, and only remote ids
            // not yet present are added. For example, if the list holds A and the account has A
            // and B, only B is added. The list is then written back under the same key.
            RemotesStateInfo remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
            remotesStateInfo = remotesStateInfo ?? new RemotesStateInfo();

            foreach (var remote in GlobalState.Account.Remotes)
            {
                if (!remotesStateInfo.Contains(remote.Id))
                {
                    remotesStateInfo.Add(new RemoteStateInfo() { RemoteId = remote.Id });
                }
            } 

            GlobalState.SetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo", remotesStateInfo);
        }

        /// <summary>
        /// This is read from the child model. Reading it before a child is assigned throws a null
        /// reference exception.
        /// </summary>
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return RemoteSyncUserControlModel.CancelButtonState;
            }
        }

        public string TitleText
        {
            get
            {
                return string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncView.TitleText, GlobalState.Product.DisplayName);
            }
        }

        public string TaskHeader
        {
            get
            {
                return this.m_TaskHeader;
            }
            set
            {
                this.m_TaskHeader = value;
                RaisePropertyChanged("TaskHeader");
            }
        }

        /// <summary>
        /// Returns the same formatted text as TitleText.
        /// </summary>
        public string RFRemoteGuidedControlHeaderText
        {
                get
                {
                    return string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncView.TitleText, GlobalState.Product.DisplayName);
                }
        }

        public string NextButtonText
        {
            get
            {
                return this.m_NextButtonText;
            }
            set
            {
                this.m_NextButtonText = value;
                RaisePropertyChanged("NextButtonText");
            }
        }

        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return RemoteSyncUserControlModel.NextButtonState;
            }
        }
        public IGuidableViewModel RemoteSyncUserControlModel
        {
            get
            {
                return m_RemoteSyncUserControlModel;
            }
            // If the same instance is assigned again, nothing happens, which avoids subscribing
            // twice. The new value is dereferenced to subscribe, so it must not be null.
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
        /// Button-state names are re-raised unchanged, so bindings to this model's matching
        /// properties refresh.
        /// </summary>
        protected void m_RemoteSyncUserControlModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(PropertyCancelButtonState))
            {
                RaisePropertyChanged(PropertyCancelButtonState);
            }
            else if (e.PropertyName.Equals(PropertyNextButtonState))
            {
                RaisePropertyChanged(PropertyNextButtonState);
            }
            else if (e.PropertyName.Equals(PropertyTitle))
            {
                // The child's Title is shown only when the active remote is a Harmony 350.
                // Otherwise the header is empty. This reads the child as the concrete
                // RemoteSyncUserControlModel.
                TaskHeader = GlobalState.IsActiveRemoteHarmony350() ? (RemoteSyncUserControlModel as RemoteSyncUserControlModel).Title : string.Empty;
            }
        }
    }
}
