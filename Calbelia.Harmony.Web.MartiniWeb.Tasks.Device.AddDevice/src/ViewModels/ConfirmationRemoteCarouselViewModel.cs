/*
 * Copies devices and activities from a source account (GlobalState.DisplayAccountInfo, captured
 * into Account when the view activates) into the signed-in account (GlobalState.Account), and
 * exposes the outcome as bindable flags and texts. ImportDeviceActivities and
 * ImportAnotherHouseholdDevicesAndActivities show the busy indicator and start an asynchronous
 * WebUserAccountDirector call. For account type 45 the different-household path uses
 * ImportDeviceActivities_MW instead. Each callback either fills the count texts and sets
 * IsSuccess, or passes the response to a CheckFailureStatus overload that raises one error flag.
 * The follow-up handlers write completion keys into GlobalState and navigate "cancel", either at
 * once or after LoginController finishes refreshing the account.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using System.ServiceModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
    using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
    using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
    using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
    using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;
    /// <summary>
    /// Error flags, success flag and count texts are bound by the view, so every setter raises
    /// PropertyChanged; the carousel state is driven only by which of these flags is true.
    /// </summary>
    public class ConfirmationRemoteCarouselViewModel : ViewModel
    {
        #region Dependencies

        /// <summary>
        /// Filled by Ninject property injection; both migration calls go through it, and each
        /// passes one of this class's callbacks as the completion handler.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        /// <summary>
        /// Used only to submit the "copy settings" setup event, which both callbacks send whatever
        /// the outcome.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Resolved from ServiceLocator the first time NavigateUIAfterMigration or
        /// SuccessMigrationAction runs, then reused by later calls.
        /// </summary>
        private LoginController LoginController { get; set; }
        #endregion

        #region Handles could not find an exact match Case

        /// <summary>
        /// Leaves every flag and GlobalState value unchanged and only navigates with "cancel".
        /// </summary>
        public void HandleNoAction()
        {
            Navigate("cancel");
        }

        #endregion

        #region Properties

        private Account m_Account;
        /// <summary>
        /// The source account whose devices are copied; ImportDeviceActivities_MW returns without
        /// doing anything while it is null.
        /// </summary>
        public Account Account
        {
            get { return m_Account; }
            set
            {
                m_Account = value;
                RaisePropertyChanged("Account");
            }
        }

        /// <summary>
        /// Raised only by the CheckFailureStatus overloads for a retrieve failure; cleared at the
        /// start of each import and by HandleAddDeviceManualClick.
        /// </summary>
        private bool m_IsErrorOccuredDuringGet;
        public bool IsErrorOccuredDuringGet
        {
            get { return m_IsErrorOccuredDuringGet; }
            set { m_IsErrorOccuredDuringGet = value; RaisePropertyChanged("IsErrorOccuredDuringGet"); }
        }

        /// <summary>
        /// Raised for every failure that is not classed as a retrieve failure; cleared at the start
        /// of each import and by NavigateUIAfterMigration.
        /// </summary>
        private bool m_IsErrorOccuredDuringMigrate;
        public bool IsErrorOccuredDuringMigrate
        {
            get { return m_IsErrorOccuredDuringMigrate; }
            set { m_IsErrorOccuredDuringMigrate = value; RaisePropertyChanged("IsErrorOccuredDuringMigrate"); }
        }
        /// <summary>
        /// Set only in Activated and cleared only in Deactivated.
        /// </summary>
        private bool m_IsLorvivelOrDietLorvivelRemote;
        public bool IsLorvivelOrDietLorvivelRemote
        {
            get { return m_IsLorvivelOrDietLorvivelRemote; }
            set { m_IsLorvivelOrDietLorvivelRemote = value; RaisePropertyChanged("IsLorvivelOrDietLorvivelRemote"); }
        }

        /// <summary>
        /// Indicates Migration Success
        /// </summary>
        private bool m_IsSuccess;
        /// <summary>
        /// Set true only by the two success branches; cleared when an import starts, on failure, in
        /// Deactivated and in SuccessMigrationAction.
        /// </summary>
        public bool IsSuccess
        {
            get { return m_IsSuccess; }
            set { m_IsSuccess = value; RaisePropertyChanged("IsSuccess"); }
        }

        private string m_CopySuccessMessage;
        public string CopySuccessMessage
        {
            get { return m_CopySuccessMessage; }
            set { m_CopySuccessMessage = value; RaisePropertyChanged("CopySuccessMessage"); }
        }

        private string m_HEDevicesCountText;
        public string HEDevicesCountText
        {
            get { return m_HEDevicesCountText; }
            // Also raises the computed HEDevicesCountVisibility name so the bound visibility is
            // re-read; the two setters below follow the same pattern for their own visibility
            // properties.
            set { m_HEDevicesCountText = value; RaisePropertyChanged("HEDevicesCountVisibility"); RaisePropertyChanged("HEDevicesCountText"); }
        }

        private string m_HCDevicesCountText;
        public string HCDevicesCountText
        {
            get { return m_HCDevicesCountText; }
            set { m_HCDevicesCountText = value; RaisePropertyChanged("HCDevicesCountVisibility"); RaisePropertyChanged("HCDevicesCountText"); }
        }

        private string m_ActivitiesCountText;
        public string ActivitiesCountText
        {
            get { return m_ActivitiesCountText; }
            set { m_ActivitiesCountText = value; RaisePropertyChanged("ActivitiesCountVisibility"); RaisePropertyChanged("ActivitiesCountText"); }
        }

        /// <summary>
        /// Each line is visible only while its text is non-empty; the callbacks store string.Empty
        /// for a zero count, so zero migrated devices hides the device line.
        /// </summary>
        public bool HEDevicesCountVisibility { get { return !string.IsNullOrEmpty(HEDevicesCountText); } }
        public bool HCDevicesCountVisibility { get { return !string.IsNullOrEmpty(HCDevicesCountText); } }
        public bool ActivitiesCountVisibility { get { return !string.IsNullOrEmpty(ActivitiesCountText); } }

        private bool m_IsDeviceLimitReachedForMolson;
        /// <summary>
        /// When true, ImportAnotherHouseholdDevicesAndActivities skips the service call; cleared by
        /// the Cancel and OK handlers and by Deactivated.
        /// </summary>
        public bool IsDeviceLimitReachedForMolson
        {
            get { return m_IsDeviceLimitReachedForMolson; }
            set { m_IsDeviceLimitReachedForMolson = value; RaisePropertyChanged("IsDeviceLimitReachedForMolson"); }
        }

        private string m_ContainsDeviceText;
        /// <summary>
        /// Filled by MolsonDeviceLimitCheck with the source's entertainment device count, the
        /// current product display name and the product's device maximum.
        /// </summary>
        public string ContainsDeviceText
        {
            get { return m_ContainsDeviceText; }
            set { m_ContainsDeviceText = value; RaisePropertyChanged("ContainsDeviceText"); }
        }
        #endregion

        #region Lifecycle

        /// <summary>
        /// Marks the remote as a Lorvivel or DietLorvivel LED only when the source account belongs to one
        /// of those families and has at least one activity. Account is set last, even when
        /// DisplayAccountInfo is null, so the view always shows the current source.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            // The default value is only a placeholder; it is compared only after the null check
            // below has replaced it.
            RemoteInfoConstants.ProductFamily productFamily = new RemoteInfoConstants.ProductFamily();
            if (GlobalState.DisplayAccountInfo != null)
            {
                productFamily = GlobalState.ProductIdentifierToProductFamily(GlobalState.DisplayAccountInfo.OriginalProductIdentifier);

                if (productFamily == RemoteInfoConstants.ProductFamily.DietLorvivelLED
                   || productFamily == RemoteInfoConstants.ProductFamily.LorvivelLED)
                {
                    // A remote from either family with no activities leaves the flag untouched;
                    // nothing here sets it back to false, Deactivated does that.
                    if (GlobalState.DisplayAccountInfo.Activities.Count > 0)
                    {
                        IsLorvivelOrDietLorvivelRemote = true;
                    }

                }


            }

            Account = GlobalState.DisplayAccountInfo;
        }

        /// <summary>
        /// Resets only the remote, device-limit and success flags; the error flags and count texts
        /// keep their values until the next import clears or overwrites them.
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            IsLorvivelOrDietLorvivelRemote = false;
            IsDeviceLimitReachedForMolson = false;
            IsSuccess = false;
        }

        #endregion

        /// <summary>
        /// Replaces the four migrated/discarded collections on MemberWebDevices with new empty
        /// ones, gives it a new UnitDescription and zeroes the two activity counters in
        /// GlobalState.
        /// </summary>
        private void MemberWebDevicesInitialize()
        {
            MemberWebDevices.MigratedDevices = new ObservableCollection<DeviceDescription>();
            MemberWebDevices.DiscardedDevices = new ObservableCollection<DeviceDescription>();

            MemberWebDevices.MigratedActivities = new ObservableCollection<ActivityDescription>();
            MemberWebDevices.DiscardedActivities = new ObservableCollection<ActivityDescription>();
            MemberWebDevices.UserUnit = new UnitDescription();

            GlobalState.MemberWebDevices_MigratedActivitiesCount = 0;
            GlobalState.MemberWebDevices_DiscardedActivitiesCount = 0;

        }

        /// <summary>
        /// Builds the request from the source account's email and password plus the signed-in
        /// account id converted to Int64. The busy indicator shown here is hidden by
        /// MemberWebViaMHMigrateCallBack.
        /// </summary>
        public void ImportDeviceActivities_MW()
        {
            if (Account == null) return;

            var request = new Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountRequest
            {
                SourceAccountUserName = Account.Email,
                SourceAccountPassword = Account.Password,
                TargetAccountId = Convert.ToInt64(GlobalState.Account.Id.Value)
            };
            UIStateHelper.ShowBusy();

            WebUserAccountDirector.MigrateEasyZapperAccountAsync(request, MemberWebViaMHMigrateCallBack, null);
        }

        /// <summary>
        /// Hides the busy indicator and sends the setup event before looking at the outcome.
        /// Success needs both a non-null response and the Migrated status; any other result goes to
        /// the easy-zapper CheckFailureStatus overload.
        /// </summary>
        public void MemberWebViaMHMigrateCallBack(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountResponse response, ResponseData data)
        {
            UIStateHelper.HideBusy();
            RestPlatformCommunicator.SubmitSetupEvent("copy settings", "setup");
            if (response != null && response.AccountMigrationStatus == AccountMigrationStatus.Migrated)
            {
                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Success,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : MW Migration Successfully Done" });

                // This path never reports gateways, so the stored gateway count is zero and the HC
                // text is left empty, which hides that line.
                GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
                CopySuccessMessage = Resources.ConfirmationRemoteCarouselView.CopySuccessMessage;
                // With 3 migrated devices the resource format is filled with 3; with 0 the text is
                // empty and HEDevicesCountVisibility turns false.
                HEDevicesCountText = (response.MigratedDevicesField.Count > 0) ? string.Format(Resources.ConfirmationRemoteCarouselView.HEDevicesCountText, response.MigratedDevicesField.Count) : string.Empty;
                HCDevicesCountText = string.Empty;
                ActivitiesCountText = (response.MigratedActivitiesField.Count > 0) ? string.Format(Resources.ConfirmationRemoteCarouselView.ActivitiesCountText, response.MigratedActivitiesField.Count) : string.Empty;
                IsSuccess = true;
            }
            else
            {
                // CheckFailureStatus decides which error flag to raise and hides the busy
                // indicator again.
                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Success,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : MW Import Failed" });

                IsSuccess = false;
                CheckFailureStatus(response);
            }
        }

        /// <summary>
        /// Copies from an account in the same household, so the target household is the source's
        /// own HouseholdId. Account must be set, because its Devices are read directly. Errors and
        /// success are cleared first so that the view drops the previous result.
        /// </summary>
        public void ImportDeviceActivities()
        {

            ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Request,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Importing from Same Household Started" });
            IsErrorOccuredDuringGet = false;
            IsErrorOccuredDuringMigrate = false;
            IsSuccess = false;
            // Invoke Service for Migration

            UIStateHelper.ShowBusy();
            Account acc = Account;
            IDictionary<AccountId, IList<DeviceId>> sourceAccountIdDeviceIdsCollection = new Dictionary<AccountId, IList<DeviceId>>();
            List<DeviceId> deviceIds = new List<DeviceId>();
            // Devices without an Id are skipped: four devices, one with a null Id, give three ids.
            foreach (var dev in acc.Devices)
            {
                if (dev.Id != null)
                {
                    deviceIds.Add(dev.Id);
                }
            }
            // The dictionary holds exactly one entry, keyed by the source account id.
            sourceAccountIdDeviceIdsCollection.Add(acc.Id, deviceIds);
            var request = new Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest
            {

                sourceAccountIdDeviceIdsCollection = sourceAccountIdDeviceIdsCollection,
                sourceAccountId = Account.Id,
                targetAccountId = GlobalState.Account.Id,
                targetHouseholdId = Account.HouseholdId
            };
            // Zeroed before the call so a count from an earlier import does not survive a failure;
            // the success branch overwrites it.
            GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
            WebUserAccountDirector.MigrateDevicesAndActivitiesAsync(request, MigrateDeviceAndActivitiesCompleted, null);
        }

        /// <summary>
        /// Only closes the device-limit message; nothing is navigated or reset.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            IsDeviceLimitReachedForMolson = false;
        }

        /// <summary>
        /// Finishes the flow without refreshing the account. It writes the same two completion keys
        /// as LoginController_LoginCompleted, and also clears DisplayAccountInfo and sets the
        /// device-page navigation flag.
        /// </summary>
        public void HandleOkButtonClick()
        {
            UIStateHelper.HideBusy();
            IsDeviceLimitReachedForMolson = false;
            GlobalState.IsNavigationToDevicePageSet = true;
            GlobalState.DisplayAccountInfo = null;
            SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
            GlobalState.SetValue("martiniWeb/IsImportDoneorBackinIPScan", true);
            Navigate("cancel");
        }

        /// <summary>
        /// The setup event is sent on every outcome. The busy indicator is hidden here on success,
        /// and by CheckFailureStatus on failure.
        /// </summary>
        public void MigrateDeviceAndActivitiesCompleted(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse response, ResponseData data)
        {
            RestPlatformCommunicator.SubmitSetupEvent("copy settings", "setup");
            if (response != null && response.Status == Status.Migrated)
            {
                UIStateHelper.HideBusy();

                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Success,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Migration Successfully Done" });

                // Stores the added gateway count when positive, else 0; for example, 2 gateways
                // store 2 and also make HCDevicesCountText show 2.
                if (response.NoOfGatewaysAdded > 0)
                {
                    GlobalState.SetValue("martiniWeb/gatewaysImported", response.NoOfGatewaysAdded);
                }
                else
                {
                    GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
                }
                CopySuccessMessage = Resources.ConfirmationRemoteCarouselView.CopySuccessMessage;
                // Each count text is formatted only for a positive count and left empty otherwise,
                // which hides its line in the view.
                HEDevicesCountText = (response.NoOfMigratedDevices > 0) ? string.Format(Resources.ConfirmationRemoteCarouselView.HEDevicesCountText, response.NoOfMigratedDevices) : string.Empty;
                HCDevicesCountText = (response.NoOfGatewaysAdded > 0) ? string.Format(Resources.ConfirmationRemoteCarouselView.HCDevicesCountText, response.NoOfGatewaysAdded) : string.Empty;
                ActivitiesCountText = (response.NoOfMigratedActivities > 0) ? string.Format(Resources.ConfirmationRemoteCarouselView.ActivitiesCountText, response.NoOfMigratedActivities) : string.Empty;

                IsSuccess = true;
            }
            else
            {

                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Success,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Import Failed" });


                IsSuccess = false;
                CheckFailureStatus(response);

            }



        }


        /// <summary>
        /// Counts the account's EntertainmentDevices, returning 0 for a null account.
        /// </summary>
        private int GetValidDevicesCount(Account account)
        {
            if (account == null) return 0;
            return account.EntertainmentDevices.Count();
        }

        /// <summary>
        /// Logs the limit event and fills ContainsDeviceText before any comparison, so both happen
        /// even when the limit is not exceeded; acc must be non-null for the text. The flag is
        /// raised only when the signed-in product family is Harmony and the active remote's SkinId
        /// is one of the listed values. All three skin branches apply the same test.
        /// </summary>
        private void MolsonDeviceLimitCheck(Account acc)
        {
            ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                          new NameValuePair { Name = "comment", Value = "ImportHarmonyDevicesAndActivitiesViewModel : Molson Family Device Limit Reached" });

            ContainsDeviceText = string.Format(Resources.ImportHarmonyDevicesAndActivities.ContainsDeviceText, acc.EntertainmentDevices.Count.ToString(), ModelNameUtil.RetrieveCurrentProductDisplayName(GlobalState.Account), GlobalState.Product.MaxDevicesPerAccount);
            if (GlobalState.ProductIdentifierToProductFamily(GlobalState.Account.OriginalProductIdentifier) ==
                   RemoteInfoConstants.ProductFamily.Harmony)
            {
                if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("71") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("73"))
                {
                    // Strictly greater: with a maximum of 15, a source with 16 entertainment
                    // devices raises the flag and one with 15 does not. When no branch raises it,
                    // the flag keeps its previous value.
                    if (GetValidDevicesCount(acc) > GlobalState.Product.MaxDevicesPerAccount)
                        IsDeviceLimitReachedForMolson = true;
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("72") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("74") ||
                    GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("75"))
                {
                    if (GetValidDevicesCount(acc) > GlobalState.Product.MaxDevicesPerAccount)
                        IsDeviceLimitReachedForMolson = true;
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("66") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("69"))
                {
                    if (GetValidDevicesCount(acc) > GlobalState.Product.MaxDevicesPerAccount)
                        IsDeviceLimitReachedForMolson = true;
                }
            }
            else
            {
                // Any other product family always clears the flag.
                IsDeviceLimitReachedForMolson = false;
            }
        }


        /// <summary>
        /// Hides the busy indicator, then raises exactly one flag: the Get flag for
        /// AccountRetrieveFailed, otherwise the Migrate flag, a null response included.
        /// </summary>
        private void CheckFailureStatus(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountResponse response)
        {
            UIStateHelper.HideBusy();
            if (response != null && response.AccountMigrationStatus == AccountMigrationStatus.AccountRetrieveFailed)
            {
                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : MW Import -> UserAccountDirector Get Call Failed" });

                IsErrorOccuredDuringGet = true;

            }
            else
            {
                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : MW Import -> UserAccountDirector Migrate Call Failed" });

                IsErrorOccuredDuringMigrate = true;

            }

        }


        /// <summary>
        /// Scans LogCloneStatus and stops at the first entry that matches a failure pattern. Old*
        /// keys with "Retrive Failed" count as a retrieve failure, and New* keys with "Clone
        /// Failed" count as a clone failure. If both kinds are present, the dictionary's
        /// enumeration order decides which one is found.
        /// </summary>
        private void CheckFailureStatus(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse response)
        {
            bool isGetFailed = false;
            bool isMigrateFailed = false;
            UIStateHelper.HideBusy();
            if (response != null && response.LogCloneStatus != null)
            {
                foreach (KeyValuePair<string, string> kvp in response.LogCloneStatus)
                {
                    string type = kvp.Key;
                    string status = kvp.Value;
                    // For example, an entry "OldActivity" → "Retrive Failed" marks a retrieve
                    // failure; the same key with any other status matches nothing.
                    if (((type == "OldDevice") && (status == "Retrive Failed")) ||
                        ((type == "OldActivity") && (status == "Retrive Failed")) ||
                        ((type == "OldUserFeature") && (status == "Retrive Failed")) ||
                        ((type == "OldCommands") && (status == "Retrive Failed")) ||
                        ((type == "OldButtonSequenceKey") && (status == "Retrive Failed")))
                    {
                        ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                                  new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Import -> UserAccountDirector Get Call Failed" });

                        isGetFailed = true;
                        break;

                    }
                    if (((type == "NewDevice") && (status == "Clone Failed")) ||
                        ((type == "NewActivity") && (status == "Clone Failed")) ||
                          ((type == "NewDelaySettings") && (status == "Clone Failed")) ||
                        ((type == "NewUserFeature") && (status == "Clone Failed")) ||
                        ((type == "NewCommands") && (status == "Clone Failed")) ||
                        ((type == "NewButtonSequenceKey") && (status == "Clone Failed")))
                    {
                        ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                                  new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Import -> UserAccountDirector Migrate Call Failed" });

                        isMigrateFailed = true;
                        break;

                    }
                }
            }
            // A retrieve failure raises only the Get flag and returns. Every other case, including
            // a null response or no matching entry, raises the Migrate flag; when no clone failure
            // was found, it first writes an extra fallback log.
            if (isGetFailed)
            {
                IsErrorOccuredDuringGet = true;
                return;
            }
            else if (!isMigrateFailed)
            {
                ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Account, SubType.Failure,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Import FallBack-> UserAccountDirector Get Call Failed" });

            }
            IsErrorOccuredDuringMigrate = true;
            return;
        }

        /// <summary>
        /// Different-household import. The device limit is checked only when exactly one migratable
        /// account exists; otherwise the flag is cleared. If the limit is reached, no busy
        /// indicator or service call follows, and the view shows ContainsDeviceText. The target
        /// household is the signed-in account's, unlike the same-household path.
        /// </summary>
        public void ImportAnotherHouseholdDevicesAndActivities()
        {
            ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Request,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Importing from Different Household Started" });

            IsErrorOccuredDuringGet = false;
            IsErrorOccuredDuringMigrate = false;
            IsSuccess = false;
            // Invoke Service for Migration

            if (GlobalState.MigratableAccounts.Count == 1)
            {
                MolsonDeviceLimitCheck(Account);
            }
            else
            {
                IsDeviceLimitReachedForMolson = false;
            }
            if (!IsDeviceLimitReachedForMolson)
            {
                UIStateHelper.ShowBusy();
                Account acc = Account;
                IDictionary<AccountId, IList<DeviceId>> sourceAccountIdDeviceIdsCollection = new Dictionary<AccountId, IList<DeviceId>>();
                List<DeviceId> deviceIds = new List<DeviceId>();
                // As in ImportDeviceActivities, only devices with a non-null Id are collected,
                // under a single key for the source account.
                foreach (var dev in acc.Devices)
                {
                    if (dev.Id != null)
                    {
                        deviceIds.Add(dev.Id);
                    }
                }
                sourceAccountIdDeviceIdsCollection.Add(acc.Id, deviceIds);
                GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
                // Account type 45 is migrated through the easy-zapper request built from
                // credentials; any other type goes through the platform device and activity
                // migration.
                if (Account != null && Account.AccountTypeId == 45)
                {
                    ImportDeviceActivities_MW();
                }
                else
                {
                    var request = new Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest
                    {
                        sourceAccountIdDeviceIdsCollection = sourceAccountIdDeviceIdsCollection,
                        sourceAccountId = this.Account.Id,
                        targetAccountId = GlobalState.Account.Id,
                        targetHouseholdId = GlobalState.Account.HouseholdId
                    };


                    WebUserAccountDirector.MigrateDevicesAndActivitiesAsync(request, MigrateDeviceAndActivitiesCompleted, null);
                }
            }
        }

        /// <summary>
        /// Runs after LoginController's account refresh completes: hides the busy indicator, writes
        /// the two completion keys and navigates with "cancel".
        /// </summary>
        private void LoginController_LoginCompleted(object sender, EventArgs<LoginCompletedResult> e)
        {
            UIStateHelper.HideBusy();
            SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
            GlobalState.SetValue("martiniWeb/IsImportDoneorBackinIPScan", true);
            Navigate("cancel");
        }

        /// <summary>
        /// AssistMigrationType selects the path to repeat: true reruns the different-household
        /// import, false reruns the same-household import.
        /// </summary>
        public void HandleRetryButtonClick()
        {
            ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Request,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Users Clicked Retry After UserAccountDirector Get Call Failed" });

            if (GlobalState.AssistMigrationType == true)
            {
                ImportAnotherHouseholdDevicesAndActivities();
            }
            else
            {
                ImportDeviceActivities();
            }
        }

        /// <summary>
        /// Abandons the copy and goes to manual device setup. It clears the Get error,
        /// AssistMigrationType and DisplayAccountInfo, writes the completion keys and sets the
        /// device-page navigation flag before navigating.
        /// </summary>
        public void HandleAddDeviceManualClick()
        {
            ClientSideLogger.Log(TargetOperation.TargetOperationMigration, UserEventType.UIAction, TargetType.Device, SubType.Request,
                                          new NameValuePair { Name = "comment", Value = "ConfirmationRemoteCarouselViewModel : Users Clicked Add Devices Manually after UserAccountDirector Get Call Failed" });

            UIStateHelper.HideBusy();
            IsErrorOccuredDuringGet = false;
            GlobalState.IsNavigationToDevicePageSet = true;
            GlobalState.AssistMigrationType = false;
            GlobalState.DisplayAccountInfo = null;
            SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
            GlobalState.SetValue("martiniWeb/IsImportDoneorBackinIPScan", true);
            Navigate("cancel");
        }
        /// <summary>
        /// Clears the migrate error and refreshes the account through LoginController; navigation
        /// happens only in LoginController_LoginCompleted.
        /// </summary>
        public void NavigateUIAfterMigration()
        {
            IsErrorOccuredDuringMigrate = false;

            UIStateHelper.ShowBusy();
            if (LoginController == null)
            {
                LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            }
            // Removing the handler before adding it keeps exactly one subscription from this
            // instance, however many times this runs.
            LoginController.LoginCompleted -= LoginController_LoginCompleted;
            LoginController.LoginCompleted += LoginController_LoginCompleted;
            LoginController.UpdateAccountInfo(false);
        }

        /// <summary>
        /// Same sequence as NavigateUIAfterMigration, except that it clears IsSuccess instead of
        /// the migrate error.
        /// </summary>
        public void SuccessMigrationAction()
        {
            IsSuccess = false;

            UIStateHelper.ShowBusy();
            if (LoginController == null)
            {
                LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            }
            // Unsubscribing first stops repeated calls from stacking handlers, so the completion
            // handler runs once per LoginCompleted event.
            LoginController.LoginCompleted -= LoginController_LoginCompleted;
            LoginController.LoginCompleted += LoginController_LoginCompleted;
            LoginController.UpdateAccountInfo(false);
        }
    }


}
