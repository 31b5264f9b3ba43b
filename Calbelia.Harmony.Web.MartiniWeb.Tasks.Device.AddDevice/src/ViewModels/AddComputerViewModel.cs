/*
 * Adds a computer to the active account through a chain of asynchronous device-manager calls. An
 * add click shows the busy indicator and searches the global catalogue for the fixed manufacturer
 * name and the selected model. On an exact match, the first match's id is looked up for its
 * capabilities, and an add-device operation is built and posted in an operation bag. Each id
 * returned from that post is then fetched and appended to the account's device list, and the view
 * then navigates away. The search result is kept in a field between callbacks because the
 * capability callback needs it, and callbacks that get an error hide the busy indicator and stop.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using ComputerNameResourceString = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.AddComputerView;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Device = Calbelia.Harmony.Web.Data.Web.Device;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using GlobalizedTextSource = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.AddComputerView;
using Calbelia.Harmony.Web.Library.Common;
using GlobalDevice = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using AbstractId = Calbelia.Harmony.Web.Data.Web.AbstractId;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using AddDeviceBySearchResultOperation = Calbelia.Harmony.Web.Data.Web.AddDeviceBySearchResultOperation;
using GlobalDevicesSearchResult = Calbelia.Harmony.Web.Data.Web.GlobalDevicesSearchResult;
using OperationBag = Calbelia.Harmony.Web.Data.Web.OperationBag;
using TransportType = Calbelia.Harmony.Web.Data.Web.TransportType;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using DeviceCapabilityType = Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType;
    using DeviceType = Calbelia.Harmony.Web.Data.Web.DeviceType;
    using GlobalDeviceSearchType = Calbelia.Harmony.Web.Data.Web.GlobalDeviceSearchType;
    using GlobalDevicesSearchStatus = Calbelia.Harmony.Web.Data.Web.GlobalDevicesSearchStatus;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    public class AddComputerViewModel : ViewModel
    {
        /// <summary>
        /// Manufacturer sent with every global search; only the model part comes from
        /// SelectedModelName.
        /// </summary>
        private string ManufacturerName = "CalbeliaHarmony";
        /// <summary>
        /// Set by the search callback on an exact match and read later by the capability callback,
        /// which has no other access to the match.
        /// </summary>
        private GlobalDevicesSearchResult SearchResult;
        /// <summary>
        /// Account id written into the add operation; it is 0 when no account or account id is
        /// found in state.
        /// </summary>
        private AccountId m_AccountId;
        /// <summary>
        /// Rebuilt on each exact match, so it holds only the one add operation from the latest
        /// search.
        /// </summary>
        private OperationBag m_OperationBag;
        /// <summary>
        /// Reset to false on every activation, so a return to the view starts unchecked.
        /// </summary>
        private bool m_IsCheckboxChecked;
        private string m_SelectedModelName;

        #region "Constructor"
        public AddComputerViewModel()
        {
            
        }
        #endregion

        #region Inject
        /// <summary>
        /// Injected manager used for the search, the capability lookup and the per-device fetch
        /// after adding.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        public bool IsCheckboxChecked
        {
            get { return m_IsCheckboxChecked; }
            set
            {
                m_IsCheckboxChecked = value;
                RaisePropertyChanged("IsCheckboxChecked");
            }
        }
#endregion
        #region Inject Props
        /// <summary>
        /// Second injected manager of the same interface, used only to post the operation bag.
        /// </summary>
        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }
        #endregion
        /// <summary>
        /// Model name passed to the search; change notification lets the view keep it bound.
        /// </summary>
        public string SelectedModelName
        {
            get { return m_SelectedModelName; }
            set
            {
                m_SelectedModelName = value;
                RaisePropertyChanged("SelectedModelName");
            }
        }

        /// <summary>
        /// Recomputed on each read with no change notification of its own: ProceedText when the
        /// guided flag reads true, ProceedTextReturn otherwise.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return GlobalState.GetValue<bool>("/martiniWeb/isGuided") == true ? GlobalizedTextSource.ProceedText : GlobalizedTextSource.ProceedTextReturn;
            }
        }

        #region "ViewModel Functions" 
        /// <summary>
        ///     The function to implement code to be run when view is activated
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            //reset here so when user clicks back, it won't persist the previous stuff
            IsCheckboxChecked = false;
        }

        /// <summary>
        ///     The function to implement code to be run when view is Deactivated
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();           
        }
        #endregion

        #region "Viewmodel Events"
        /// <summary>
        /// Also called after a successful add, so this flag decides the exit route for both cancel
        /// and success; clearing it first means a later call takes the plain "cancel" route.
        /// </summary>
        public void HandleCancelClick()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/isAddDeviceAddComputerFlow") == true)
            {               
                GlobalState.SetValue("/martiniWeb/isAddDeviceAddComputerFlow", false);
                Navigate("addcomputer_cancel");
            }
            else
            {
                Navigate("cancel");
            }            
        }

        public void HandleAddDeviceClick()
        {
            // Busy is shown here and hidden when the flow completes, when the search has no exact
            // match, or when a call errors.
            UIStateHelper.ShowBusy();
            // Cleared before the search starts, so the success path's call to HandleCancelClick
            // navigates with "cancel" unless the flag is set again meanwhile.
            GlobalState.SetValue<bool>("/martiniWeb/isAddDeviceAddComputerFlow", false);
            NetricsSearch();
        }
        #endregion

        /// <summary>
        /// Searches for Netrics Device based on selected Manufacturer / Model
        /// </summary>      
        public void NetricsSearch()
        {
            // Results arrive in SearchGlobalDevicesAsync_Completed; the busy indicator shown by
            // the click stays up until that chain ends.
            DeviceManager.SearchGlobalDevicesAsync(ManufacturerName, SelectedModelName, DeviceType.Unspecified,
            GlobalDeviceSearchType.ExactAndFuzzy, 1, SearchGlobalDevicesAsync_Completed);
        }


        #region "Search Completed"

        /// <summary>
        /// Acts only when the response carries no error; an error hides busy and ends the flow.
        /// </summary>
        private void SearchGlobalDevicesAsync_Completed(GlobalDevicesSearchResult searchResult, string errorCondition, ResponseData responseData)
        {
            if (responseData.Error == null)
            {
                ClientSideLogger.Log(TargetOperation.AddDevice, UserEventType.Control, TargetType.View, SubType.Info,
                new[] {
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "AddComputerViewModel: SearchGlobalDevicesAsync_Completed"
                    }
                });

                GlobalDevicesSearchStatus status = searchResult.Status;

                // Only an exact match (the platform answers it as Success) is acted on; fuzzy or
                // no-match results end the flow here.
                switch (status)
                {
                    case GlobalDevicesSearchStatus.Success:
                    case GlobalDevicesSearchStatus.ExactMatch:

                        //Log Exact Match Device
                        ClientSideLogger.Log(TargetOperation.DisplayExactMatchDevice, UserEventType.Control, TargetType.View, SubType.Debug,
                        new[] { 
                        new NameValuePair
                        {
                            Name = "comment",
                            Value = "AddComputerViewModel: - ExactMatchDevice"
                        },
                        new NameValuePair
                        {
                            Name = "log",                           
                            Value = String.Format("{0} - {1}", 
                                searchResult.Matches[0].Manufacturer,
                                 searchResult.Matches[0].DeviceModel)
                        }
                        });

                        SearchResult = searchResult;

                        // Only the first match's id is looked up, cast to long; for example a
                        // match with Id.Value 42 yields the one-element collection {42}.
                        ObservableCollection<long> myCollection = new ObservableCollection<long>
                        {      
                            (long)searchResult.Matches[0].Id.Value
                        };

                        GetGlobalDevicesAsync(myCollection);
                        
                        break;
                    default:
                        UIStateHelper.HideBusy();
                        break;
                }
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// GetGlobalDevicesAsync of the singled-out device to get the DeviceCapabilities
        /// </summary>
        /// <param name="deviceIds"></param>
        protected void GetGlobalDevicesAsync(ObservableCollection<long> deviceIds)
        {
            //Log GetGlobalDevicesAsync
            ClientSideLogger.Log(TargetOperation.DisplayExactMatchDevice, UserEventType.Control, TargetType.View, SubType.Debug,
            new[]
                        {
                new NameValuePair
                {
                    Name = "comment",
                    Value = "AddComputerViewModel: - GetGlobalDevicesAsync"
                }
            });
            // The null third argument passes no user state; results go to
            // GetGlobalDevicesAsync_Completed.
            DeviceManager.GetGlobalDevicesAsync(deviceIds, GetGlobalDevicesAsync_Completed, null);          
        }


        /// <summary>
        /// Picks the transport for the add: when the product supports IDQuantum and any returned
        /// device lists the IdQuantumCommands capability, BidirectionalToAllNetwork is used,
        /// otherwise the default Bidirectional; for example a device whose capability list is null
        /// counts as lacking it.
        /// </summary>
        private void GetGlobalDevicesAsync_Completed(ObservableCollection<GlobalDevice> searchResultResponse, ResponseData responseData)
        {
            if (responseData.Error == null)
            {
                ClientSideLogger.Log(TargetOperation.AddDevice, UserEventType.Control, TargetType.View, SubType.Info,
                new[]
                {
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "AddComputerViewModel: GetGlobalDevicesAsync_Completed"
                    }
                });
                #region Check DeviceCapabilities ID Quantum
                if (GlobalState.Product.HasCapability(SupportedCapability.IDQuantumSupport, false))
                {
                    // The null check on DeviceCapabilitiesWithPriority keeps devices without a
                    // capability list from throwing and treats them as non-matching.
                    if (searchResultResponse.Any(dev => dev.DeviceCapabilitiesWithPriority != null &&
                            dev.DeviceCapabilitiesWithPriority.Any(capability => (DeviceCapabilityType)capability.DeviceCapability == DeviceCapabilityType.IdQuantumCommands)))
                    {
                        HandleExactMatch(SearchResult, TransportType.BidirectionalToAllNetwork);
                        return;
                    }
                    else
                    {
                        HandleExactMatch(SearchResult);
                        return;
                    }
                }
                else
                {
                    HandleExactMatch(SearchResult);
                    return;
                }
                #endregion
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Handles an exact search match
        /// </summary>
        private void HandleExactMatch(GlobalDevicesSearchResult searchResult, TransportType type = TransportType.Bidirectional)
        {
            // Reads the account from the "/martiniWeb/account" state path; a missing account or id
            // maps to 0.
            Account activeAccount = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            m_AccountId = new AccountId { Value = activeAccount == null || activeAccount.Id == null ? 0 : activeAccount.Id.Value };
        
            if (searchResult != null)
            {
                // Works on the first match only and marks it Exact before it goes into the
                // operation, whatever search type the platform reported.
                PublicDeviceSearchMatch searchMatch = searchResult.Matches[0];
                searchMatch.GlobalDeviceSearchType = GlobalDeviceSearchType.Exact;

                // ReturnIdAsKey is a fresh Guid; the result dictionary in
                // AddComputerDeviceCompleted is keyed by such Guids.
                var operation = new AddDeviceBySearchResultOperation
                {
                    Match = searchMatch,
                    ParentAccount = m_AccountId,
                    DeviceName = DeviceNameUtil.GetFriendlyDeviceName(searchMatch),
                    Transport = (int)type,
                    ReturnIdAsKey = Guid.NewGuid()
                };

                // Control port and state fields must be set before the operation joins the bag
                // that is posted below.
                SetControlPortType(operation);
                SetDeviceStateVariables(operation);

                #region Account Operation
                // The bag's parent account comes from GlobalState.Account.Id, while the
                // operation's comes from the state path read above.
                this.m_OperationBag = new OperationBag
                {
                    Items = new ObservableCollection<DeviceManagerOperation>(),
                    ParentAccount = GlobalState.Account.Id
                };

                m_OperationBag.Items.Add(operation);

                if (m_OperationBag != null && m_OperationBag.Items.Count > 0)
                {
                    ClientSideLogger.Log(TargetOperation.DisplayExactMatchDevice, UserEventType.Control, TargetType.View, SubType.Debug,
                    new[]
                        {
                        new NameValuePair
                            {
                                Name = "comment",
                                Value = "AddComputerViewModel: - HandleExactMatch : UpdateMyDataAsync"
                            }
                    });
                    // Completion goes to AddComputerDeviceCompleted, which fetches each new
                    // device.
                    WebDeviceManager.UpdateMyDataAsync(m_OperationBag, AddComputerDeviceCompleted, new HarmonyWebUserState(null,null));
                    #endregion

                }
            }
            
        }

        //Callback for UpdateMyData of AddComputerDevice
        protected void AddComputerDeviceCompleted(System.Collections.Generic.Dictionary<Guid, AbstractId> result,
        ResponseData responseData)
        {
            // Proceeds only when there is a result, a response, no error and no cancellation; each
            // returned id is fetched as a non-persisted DeviceId, one GetDeviceAsync call per id.
            if (result != null && responseData != null && responseData.Error == null && responseData.Cancelled == false)
            {
                foreach (AbstractId deviceId in result.Values)
                {
                    DeviceManager.GetDeviceAsync(new DeviceId { IsPersisted = false, Value = deviceId.Value },
                        GetDeviceCompleted, null);
                }
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Get Device callback
        /// </summary>
        /// <param name="device"></param>
        /// <param name="response"></param>
        protected void GetDeviceCompleted(Data.Web.Device device, ResponseData response)
        {
            // Only a non-null response with an error stops here; a null response falls through and
            // the device is still added.
            if (response != null && response.Error != null)
            {
                UIStateHelper.HideBusy();
                return;
            }
            // The fetched device is appended to the account held in global state, then busy is
            // hidden and HandleCancelClick picks the exit route.
            Account activeAccount = GlobalState.Account;
            activeAccount.Devices.Add(device);
            UIStateHelper.HideBusy();
            HandleCancelClick();
        }

        /// <summary>
        /// Sets the IR control port only for the CalbeliaIr and UniversalIr remote modes; in any
        /// other mode ControlPort keeps the value the operation was created with.
        /// </summary>
        private void SetControlPortType(AddDeviceBySearchResultOperation operation)
        {
            if (GlobalState.ActiveRemote.Mode == (int)RemoteInfoConstants.ActiveRemoteMode.CalbeliaIr ||
                GlobalState.ActiveRemote.Mode == (int)RemoteInfoConstants.ActiveRemoteMode.UniversalIr)
            {
                operation.ControlPort = (int)ControlPort.Ir;
            }
        }

        /// <summary>
        /// Marks the new device as Configured and its setup state as Setup before it is posted.
        /// </summary>
        private void SetDeviceStateVariables(AddDeviceBySearchResultOperation operation)
        {
            operation.State = (int)Data.Web.DeviceState.Configured;
            operation.SetupState = (int)Data.Web.DeviceSetupState.Setup;
        }


        #endregion
    }
}
