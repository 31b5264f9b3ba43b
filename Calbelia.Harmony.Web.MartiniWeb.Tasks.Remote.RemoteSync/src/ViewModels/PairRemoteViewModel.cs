/*
 * Runs the screen that pairs a new remote with the user's hub and then routes on to the next setup
 * step. On activation it records the hub's current pairings, through the remote communicator for
 * two skin ids and through the HBus communicator otherwise, and then starts RF auto-pairing, which
 * repeats after each failure until it succeeds or is cancelled. After a success it reads the
 * pairings again and compares them with the recorded ones to find the new remote. It then saves
 * that remote's capability to the account, loads its product and branches by upgrade flow mode.
 * Each asynchronous step continues in a completion callback or a handler that detaches itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.Driver;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Models.HBus;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
	public class PairRemoteViewModel : ViewModel
	{
		#region Properties

		[Inject]
		public IRemoteCommunicator RemoteCommunicator { get; set; }

		[Inject]
		public IWebUserAccountDirector UserAccountDirector { get; set; }

		[Inject]
		public IWebProductManager ProductManager { get; set; }

		[Inject]
		public IWebAccountManager AccountManager { get; set; }

		[Inject]
		public IWebRemoteManager WebRemoteManager { get; set; }

		[Inject]
		public IWebCompileManager WebCompileManager { get; set; }

        /// <summary>
        /// Set by HandleCancelButtonClick and read only when an auto-pairing attempt completes
        /// without success, so a cancel takes effect at the next failed attempt. Activated does not
        /// clear it; Deactivated and the cancel branch do.
        /// </summary>
        private bool _isMarkedForCancel = false;
		/// <summary>
		/// Resolved from the service locator on every activation and given this view model's State;
		/// ProvisionHub subscribes to it and asks it to validate provisioning.
		/// </summary>
		private ProvisionController _provisionController;	
		/// <summary>
		/// Remote settings read for the active remote. UpdateWiFiConfiguration edits this
		/// collection in place and SaveRemoteSettings sends it back.
		/// </summary>
		private ObservableCollection<RemoteSetting> _remoteSettings;	
		/// <summary>
		/// Pairings read before pairing starts on the remote-communicator path. After pairing, any
		/// current pairing with no match here by EquadId and SurfaceId counts as new. If the first
		/// read fails, the list stays empty.
		/// </summary>
		private List<Pairing> m_HubExistingPairings = new List<Pairing>();
        /// <summary>
        /// Paired devices read before pairing on the HBus path. It is compared with the devices
        /// read after pairing by EquadID and RFID.
        /// </summary>
        private List<PairedDevice> m_HubExistingPairedDevices = new List<PairedDevice>();
		/// <summary>
		/// PutCapabilities first sets this to a skin id and then replaces it with the numeric value
		/// of the chosen capability as text. GetProductAsync and ActiveSurfaceIdForAccount read it
		/// back through Convert.ToInt32.
		/// </summary>
		private string _pairedRemoteSkinId = string.Empty;
		RemoteUpdateManager m_RemoteUpdateManager = null;
		protected RemoteUpdateManager RemoteUpdateManager
		{
			get
			{
				if (m_RemoteUpdateManager == null)
				{
					// Created on the first read from the injected managers and this view model's
					// State, and reused on every later read of this instance.
					m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, this.State, WebRemoteManager, UserAccountDirector, WebCompileManager, AccountManager, false);
				}

				return m_RemoteUpdateManager;
			}
		}

		/// <summary>
		/// Name of the remote setting that UpdateWiFiConfiguration looks up or creates.
		/// </summary>
		const string IS_WIFI_ENABLED = "IsWiFiEnabled";

		HBusCommunicator m_HBusCommunicator = null;
		public HBusCommunicator HBusCommunicator
		{
			get
			{
				if (m_HBusCommunicator == null)
				{
                    // Created once per view model. The Houston2 flag is taken from
                    // GlobalState.Product at the first read, so a product that changes later does
                    // not change an instance that already exists. A null product gives false.
                    m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator, (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.Houston2)));
				}

				return m_HBusCommunicator;
			}
		}

		public string PairRemoteImagePath
		{
			get
			{
				// Built from the global asset path. For example, an asset path of "assets/" gives
				// "assets/Images/pairremote.png". A missing value formats as empty, which gives
				// "Images/pairremote.png".
				return string.Format("{0}Images/pairremote.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
			}
		}

		string m_PairingStatusText = string.Empty;
		public string PairingStatusText
		{
			get { return m_PairingStatusText; }
			set
			{
				m_PairingStatusText = value;
				RaisePropertyChanged("PairingStatusText");
			}
		}

		string m_PairingStatusImagePath = string.Empty;
		public string PairingStatusImagePath
		{
			get { return m_PairingStatusImagePath; }
			set
			{
				m_PairingStatusImagePath = value;
				RaisePropertyChanged("PairingStatusImagePath");
			}
		}

		bool m_IsPairingFailed = false;
		public bool IsPairingFailed
		{
			get { return m_IsPairingFailed; }
			set
			{
				m_IsPairingFailed = value;
				// Setting true also hides the spinner; setting false leaves the spinner as it is.
				if (m_IsPairingFailed)
					SpinnerVisibility = false;
				RaisePropertyChanged("IsPairingFailed");
			}
		}

		bool m_SpinnerVisibility = false;
		public bool SpinnerVisibility
		{
			get { return m_SpinnerVisibility; }
			set
			{
				m_SpinnerVisibility = value;
				RaisePropertyChanged("SpinnerVisibility");
			}
		}

		#endregion Properties 			
                
		#region Override methods
		/// <summary>
		/// Resets the screen to its pairing state, then starts reading the baseline pairings. The
		/// pairing request itself is sent only after that read completes.
		/// </summary>
		protected override void Activated()
		{
			base.Activated();

			// Drops any deferred actions still queued from an earlier pass, so that none of them
			// runs during this new pairing attempt.
			DeferredExecutionManager.CancelAllDeferredActions();

			_provisionController = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
			// Shares this screen's State with the controller before ProvisionHub can call
			// ValidateProvisioning on it.
			_provisionController.State = this.State;			
			
			IsPairingFailed = false;			
			PairingStatusText = Resources.Tasks_Remote_RemoteSync_PairRemoteView.PairingSpinnerText;
			SpinnerVisibility = true;

            // The branch picks both the transport and the data shape: on the RemoteCommunicator
            // path the pairings come from unit properties, and on the HBus path they come from a
            // JSON device list.
            if (IsHarmonyHub())
                BeginGetDeviceInfo_RemoteCommunicator();
            else
                BeginGetDeviceInfo_HBusCommunicator();
		}
		
		protected override void Deactivated()
		{
			UIStateHelper.HideBusy();
			// Clears the cancel flag so that a later activation does not navigate away on its
			// first failed attempt.
			_isMarkedForCancel = false;
			base.Deactivated();
		}

        private bool IsHarmonyHub()
        {
            // True only when an active unit exists and its Skin string equals one of the two ids
            // shown. Any other skin, or no unit at all, selects the HBus path.
            return (RemoteCommunicator.ActiveUnit != null && (RemoteCommunicator.ActiveUnit.Skin == "106" ||        // LGP3ZG
                                                              RemoteCommunicator.ActiveUnit.Skin == "97"));      // LGE413
        }

		#endregion Override methods
       
        /// <summary>
        /// Sends one RF auto-pairing request. When no unit is active it only logs, and no
        /// completion will arrive to continue the flow.
        /// </summary>
        private void InitiatePairing()
        {
            if (RemoteCommunicator.ActiveUnit != null)
            {
                // Removing the handler before adding it keeps one subscription, even though the
                // retry path calls this method again from inside the handler.
                HBusCommunicator.OnInitiateRFAutoPairingCompleted -= new EventHandler<JsonPostResponseEventArgs<PairedDevice>>(HBusCommunicator_OnInitiateRFAutoPairingCompleted);
                HBusCommunicator.OnInitiateRFAutoPairingCompleted += new EventHandler<JsonPostResponseEventArgs<PairedDevice>>(HBusCommunicator_OnInitiateRFAutoPairingCompleted);
                HBusCommunicator.InitiateRFAutoPairing();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                    UserEventType.Entry_Completion,
                                    TargetType.Remote,
                                    SubType.View,
                                    new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : Remote not connected" });
            }
        }

        void HBusCommunicator_OnInitiateRFAutoPairingCompleted(object sender, JsonPostResponseEventArgs<PairedDevice> args)
        {
            // Detaches first, so this completion is handled once and the retry below can subscribe
            // again without stacking handlers.
            HBusCommunicator.OnInitiateRFAutoPairingCompleted -= new EventHandler<JsonPostResponseEventArgs<PairedDevice>>(HBusCommunicator_OnInitiateRFAutoPairingCompleted);

            // ErrorCode 200 is the only code treated as success; every other code goes to the
            // cancel or retry branch.
            if (args.ErrorCode == 200)
            {
                UIStateHelper.ShowBusy();
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                    UserEventType.Entry_Completion,
                                    TargetType.Remote,
                                    SubType.View,
                                    new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : Pairing Successful" });

                // In SwitchRemoteSameAccount mode, a paired device whose skin id equals "juniper",
                // ignoring case, goes straight to the switch page. The device-info read and
                // capability steps are skipped.
                if (GlobalState.CurrentUpgradeFlowMode == Data.Web.RemoteInfoConstants.UpgradeFlowMode.SwitchRemoteSameAccount
                    && args.Data != null 
                    && !String.IsNullOrEmpty(args.Data.SkinId) 
                    && args.Data.SkinId.Equals("juniper", StringComparison.OrdinalIgnoreCase))
                {
                    this.Navigate("switchRemote");
                    return;
                }

                //Hub is paired ready.Let's grab the Device Info Properties
                if (IsHarmonyHub())
                    BeginGetDeviceInfoAfterPairing();
                else
                    BeginGetHubDeviceInfoAfterPairing();
            }
            else
            {
                // The cancel flag is only examined here, so a cancel sent while a successful
                // pairing is in progress does not stop that flow.
                if (_isMarkedForCancel)
                {
                    ClientSideLogger.Log(TargetOperation.Remote_CancelPairingRequest,
                                UserEventType.Entry_Completion,
                                TargetType.Remote_AddRemoteByMode,
                                SubType.Stop,
                                new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: Cancel Clicked" });

                    // Clears any pending deferred work, drops the busy overlay and resets the flag
                    // before leaving, so that nothing queued runs after navigation.
                    DeferredExecutionManager.CancelAllDeferredActions();
                    UIStateHelper.HideBusy();
                    _isMarkedForCancel = false;
                    this.Navigate("cancel");
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                        UserEventType.Entry_Completion,
                                        TargetType.Remote,
                                        SubType.View,
                                        new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : Pairing Failed" });
                    // The failure text is shown while IsPairingFailed stays false, so the spinner
                    // is kept and pairing is tried again at once. The loop ends on a 200 result,
                    // on a set cancel flag, or when InitiatePairing finds no active unit. For
                    // example, two failures followed by a success means three requests in total.
                    IsPairingFailed = false;
                    PairingStatusImagePath = "";
                    PairingStatusText = Resources.Tasks_Remote_RemoteSync_PairRemoteView.PairingFailureText;

                    InitiatePairing();
                }
            }
        }

        /// <summary>
        /// The result and the exception are not examined. The product lookup runs on the dispatcher
        /// whether or not the capability save succeeded.
        /// </summary>
        public void PutHubCapabilitiesCompleted(JsonResponseData result, System.Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // _pairedRemoteSkinId holds the capability number as text at this point. For
                // example, "12" becomes the product id 12.
                ProductManager.GetProductAsync(Convert.ToInt32(_pairedRemoteSkinId), GetProductCompleted);
            });
        }

        /// <summary>
        /// Stores the product only when the response has no error and was not cancelled, then goes
        /// on with the flow in every case.
        /// </summary>
        protected void GetProductCompleted(Web.Data.Web.Product product, Web.Data.Access.ResponseData response)
        {
            // When the call fails, CurrentRemoteProduct keeps whatever value it already had, and
            // ProceedWithFlow runs its capability checks against that value.
            if (response != null && response.Error == null && !response.Cancelled)
            {
                GlobalState.CurrentRemoteProduct = product;
            }

            ClientSideLogger.Log(TargetOperation.Remote_GetHousehold,
                                 UserEventType.Entry_Completion,
                                 TargetType.Remote,
                                 SubType.Stop,
                                 new NameValuePair { Name = "Comment", Value = "PairRemoteView: GetProductCompleted" });

            ProceedWithFlow();
        }

        /// <summary>
        /// Chooses the next step by upgrade flow mode. RemoteWithHubUpgrade either moves to the
        /// connect page or provisions the hub here, and every other mode goes through
        /// add-remote-by-mode.
        /// </summary>
        private void ProceedWithFlow()
        {
            // Remote and Hub upgrade flow (Balboa Flow)
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.RemoteWithHubUpgrade)
            {
                // Houston2 on either the hub product or the newly loaded remote product sends the
                // user to the connect page. Without it, this screen runs the provisioning itself.
                if ((GlobalState.Product.HasCapability(SupportedCapability.Houston2) ||
                    GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Houston2)))
                {
                    this.Navigate("connectRemoteAndHub");
                }
                else
                {
                    ProvisionHub();
                }
            }
            else
            {
                TriggerAddRemoteByMode();
            }                                         
        }

	    /// <summary>
	    /// Reports whether the connected unit is already one of the account's active remote
	    /// pairings, and logs the answer.
	    /// </summary>
	    private bool CheckIfRemoteExistsInCurrentAccount()
	    {
	        // Matches a pairing's ComputedProductSerial with the active unit's Guid. With no
	        // active unit the result is false and the lookup is skipped.
	        var ret = (RemoteCommunicator.ActiveUnit != null &&
	                   GlobalState.ActiveRemotePairings.Any(r => r.ComputedProductSerial == RemoteCommunicator.ActiveUnit.Guid));

            ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                UserEventType.Entry_Completion,
                                TargetType.Remote,
                                SubType.View,
                                new NameValuePair { Name = "Comment", Value = "PariRemoteViewModel : CheckIfRemoteExistsInCurrentAccount Response:" + ret });
	        
            return ret;
	    }

        /// <summary>
        /// Shows the busy overlay, then registers the remote by mode only when the account does not
        /// have it yet. Either way, the flow ends in ProvisionHubForJRFTypeRemote.
        /// </summary>
        private void TriggerAddRemoteByMode()
        {
            UIStateHelper.ShowBusy();

		    // Call Remote API only if the remote isnt added already
			if ((RemoteCommunicator != null && 
                 RemoteCommunicator.ActiveUnit != null && !CheckIfRemoteExistsInCurrentAccount()))
			{
				// Hot mode is turned off for this device-info read; ProvisionHubForJRFTypeRemote
				// turns it on again before provisioning.
				HBusCommunicator.IsRFHotMode = false;
				// This subscription has no prior removal; the handler detaches itself when the
				// reply arrives.
				HBusCommunicator.OnGetHubDeviceInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(hbusCommunicator_OnGetHubDeviceInfoCompleted);
			    HBusCommunicator.GetHubDeviceInfo();
			}
			else                   
			{
                ProvisionHubForJRFTypeRemote();
			}		
        }

        /// <summary>
        /// Handles the device-info read started by TriggerAddRemoteByMode. A 200 reply registers
        /// the remote, a disconnected remote goes to the connect page, and any other code moves on
        /// to provisioning.
        /// </summary>
        void hbusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> args)
        {
            ClientSideLogger.Log(TargetOperation.Remote_PairRemote_Initiated,
                                UserEventType.Entry_Completion,
                                TargetType.Remote_AddRemoteByMode,
                                SubType.Stop,
                                new NameValuePair { Name = "comment", Value = "ConnectRemoteAndHubInfo:hbusCommunicator_OnGetHubDeviceInfoCompleted" });
            
            HBusCommunicator.OnGetHubDeviceInfoCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(hbusCommunicator_OnGetHubDeviceInfoCompleted);
            if (args.ErrorCode == 200)
            {
                //Get the RFID and EQU.
                var remoteInfo = GlobalState.ConvertUnitToRemoteInfo(RemoteCommunicator.ActiveUnit);
                // Copies the hub-reported RF id and Equad id onto the remote info built from the
                // active unit before it is sent to the account.
                remoteInfo.RFID = args.Data.RFID;
                remoteInfo.RFEquadID = args.Data.EquadID;
                remoteInfo.Mode = (int)RemoteMode.Surface; // Considering it as Hot pair Remote                
                // The completion callback ignores the result, so provisioning follows whether the
                // add succeeded or failed.
                WebRemoteManager.AddRemoteByMode(remoteInfo, AddRemoteByModeCompleted, null);
            }
            else if (args.ErrorCode == HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                //User is not logged in
                this.Navigate("connectRemoteAndHub"); // Try to get the user logged in user the signin page
            }
            else
            {
                // Codes other than 200 and REMOTE_DISCONNECTED skip registration and go on to
                // provisioning.
                ProvisionHubForJRFTypeRemote();
            }
        }

        private void AddRemoteByModeCompleted(RemoteId remoteId, Web.Data.Access.ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.Remote_PairRemote_Initiated,
                                UserEventType.Entry_Completion,
                                TargetType.Account,
                                SubType.Stop,
                                new NameValuePair { Name = "comment", Value = "PairRemoteViewModel:AddRemoteByModeCompleted" });

            ProvisionHubForJRFTypeRemote();
        }

    	/// <summary>
    	/// Used by the RemoteWithHubUpgrade flow when neither product has Houston2. It sets the
    	/// global flags, subscribes once and starts validation.
    	/// </summary>
    	private void ProvisionHub()
		{
            UIStateHelper.ShowBusy();

			//Fix Remote Provisioning sometimes hangs, after factory reset remote also product still provisioned in the product catalog
			GlobalState.SetValue<bool>("temp/checkforprovisioned", false);
			// Both flags are set before ValidateProvisioning runs.
			// provisionController_ProvisionCompleted sets ReprovisionRequired back to false.
			GlobalState.SetValue<bool>("temp/ReprovisionRequired", true);

			// Removing before adding leaves a single subscription even if ProvisionHub runs more
			// than once.
			_provisionController.ProvisionCompleted -= new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);
			_provisionController.ProvisionCompleted += new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);
			_provisionController.ValidateProvisioning(RemoteCommunicator);
		}
				
		/// <summary>
		/// The event arguments are not inspected, so a completed validation goes on to the
		/// capability fetch whatever its outcome.
		/// </summary>
		void provisionController_ProvisionCompleted(object sender, DSOperationCompletedEventArgs e)
		{
			GlobalState.SetValue<bool>("temp/ReprovisionRequired", false);

            ClientSideLogger.Log(TargetOperation.Remote_PairRemote_Initiated,
                                 UserEventType.Entry_Completion,
                                 TargetType.Remote_AddRemoteByMode,
                                 SubType.Stop,
                                 new NameValuePair { Name = "comment", Value = "PairRemoteViewModel:provisionController_ProvisionCompleted" });
            
			// Detaches so that a later provisioning event does not run this handler again.
			_provisionController.ProvisionCompleted -= new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);

            SmartDispatcher.BeginInvoke(() =>
            {
                // The capability request is sent only when an account id exists; without one,
                // nothing further is started from here.
                if (GlobalState.Account != null && GlobalState.Account.Id != null)
                {
                    UserAccountDirector.GetProductCapabilitiesAsync(
                        new Web.Data.Web.UserAccountDirector.ProductCapabilitiesRequest { accountId = Convert.ToInt64(GlobalState.Account.Id.Value) },
                        GetProductCapabilitiesCompleted, null);
                }
            });
		}

        /// <summary>
        /// The capability response is only logged. The next step depends on the cached remote
        /// product's capabilities and on the local household data.
        /// </summary>
        protected void GetProductCapabilitiesCompleted(Web.Data.Web.UserAccountDirector.ProductCapabilitiesResponse productCapabilitiesResponse,
                                                       Web.Data.Access.ResponseData response)
        {
            if (response != null && response.Error == null && !response.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.Remote_GetHousehold,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.Stop,
                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: GetProductCapabilitiesCompleted" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Remote_GetHousehold,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.Stop,
                                     new NameValuePair { Name = "Error", Value = "PairRemoteViewModel: GetProductCapabilities Error" });
            }

            SmartDispatcher.BeginInvoke(() =>
            {
                // The checks run in order and the first match wins. For example, a product with
                // AutomatedHousehold but zero HC devices, and MultipleActivities with two
                // activities, takes the second branch. Each of the first three branches refreshes
                // the household.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.AutomatedHousehold) &&
                    GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0)
                {
                    UpdateHouseHold();
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MultipleActivities) &&
                    GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0)
                {
                    UpdateHouseHold();
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Houston2))
                {
                    UpdateHouseHold();   //Allow User to look at SmartActivity Tab
                }

                // Balboa should never go to Upgrade Complete screen because
                // it should have an HC system or multiple AV activities that would go to the map view
                else NavigateToUpgradeCompleteSync();
            });
        }

        /// <summary>
        /// Shows the busy overlay and requests the household. GetMyHouseholdCompleted then merges
        /// the account and chooses where to navigate.
        /// </summary>
        public void UpdateHouseHold()
        {
            UIStateHelper.ShowBusy();
            
            // Update account data blindly as this could be the first time an account has Houston 3 capabilities
            // Older accounts may not get capabilities until the household data is updated. The household data, hub capabilities and remotes data
            // are all returned by GetMyHousehold operation.
            AccountManager.GetMyHousehold(GetMyHouseholdCompleted, null);
        }

        /// <summary>
        /// Merges the fetched account that has the current account id into global state, then
        /// navigates by capability, requiring a surface id for the map pages.
        /// </summary>
        protected void GetMyHouseholdCompleted(Calbelia.Harmony.Web.Data.Web.DeviceManager.Household household, Calbelia.Harmony.Web.Data.Access.ResponseData response)
        {
            ClientSideLogger.Log(TargetOperation.Remote_GetHousehold,
                                 UserEventType.Entry_Completion,
                                 TargetType.Remote,
                                 SubType.Stop,
                                 new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: GetMyHouseholdCompleted" });

            // All of this runs on the dispatcher because it replaces GlobalState.Account and
            // navigates.
            SmartDispatcher.BeginInvoke(() =>
            {
                try
                {

                    // Nothing is merged when the call failed, was cancelled or returned no
                    // household, but the navigation below still runs.
                    if (response != null && response.Error == null && !response.Cancelled && household != null)
                    {
                        // Stops at the first account whose id, converted to long, equals the
                        // current account's id. Other accounts are not touched.
                        foreach (var account in household.Accounts)
                        {
                            if (account.Id != null && GlobalState.Account.Id != null &&
                                Convert.ToInt64(account.Id.Value) == Convert.ToInt64(GlobalState.Account.Id.Value))
                            {
                                // The surface id is stored even when it is null, which makes the
                                // map-view checks below fail. The skin id field holds the
                                // capability number at this point.
                                GlobalState.SetValue<SurfaceId>("/martiniWeb/surfaceId", GlobalState.ActiveSurfaceIdForAccount(account, Convert.ToInt32(_pairedRemoteSkinId)));
                                if (GlobalState.ActiveSurfaceIdForAccount(account, Convert.ToInt32(_pairedRemoteSkinId)) != null)
                                {
                                    ClientSideLogger.Log(TargetOperation.Remote_GetHousehold,
                                                     UserEventType.Entry_Completion,
                                                     TargetType.Remote,
                                                     SubType.Stop,
                                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: GetMyHouseholdCompleted - ActiveSurfaceId" + GlobalState.ActiveSurfaceIdForAccount(account, Convert.ToInt32(_pairedRemoteSkinId)).ToString() });
                                }
                                //Copy the activites & Devices from the Account with the Hub data to the latest account to maintain consistency
                                if (account != null)
                                {
                                    // The fetched account takes the activities and devices held
                                    // locally, so local data is kept while the other fields come
                                    // from the server.
                                    account.Activities = GlobalState.Account.Activities;
                                    account.Devices = GlobalState.Account.Devices;
                                    //Update the Version/Alias/Product Id of the Account
                                    GlobalState.UpdateConfigVersionAliasOriginalProductIdentifier(account);
                                    // Replaces the global account with the merged instance; later
                                    // steps read GlobalState.Account.
                                    GlobalState.Account = account;
                                }

                                break;
                            }
                        }
                    }
                }
                catch { }

                // This is the same order as GetProductCapabilitiesCompleted, but both map pages
                // also need a stored surface id. For example, HC devices present with a null
                // surface id fall through to the activities check, then to Houston2, then to sync.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.AutomatedHousehold) &&
                    GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0 &&
                    GlobalState.GetValue<SurfaceId>("/martiniWeb/surfaceId") != null)
                {
                    this.Navigate("hcMapView");
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MultipleActivities) &&
                    GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0 &&
                    GlobalState.GetValue<SurfaceId>("/martiniWeb/surfaceId") != null)
                {
                    this.Navigate("activityMapping");
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Houston2))
                {
                    GetRemoteSettings();   //Get Settings & Move forward
                }
                else NavigateToUpgradeCompleteSync();
            });
        }

        /// <summary>
        /// Reads the settings of the active remote in the current account. The completion edits
        /// them and saves them back.
        /// </summary>
        private void GetRemoteSettings()
        {
            ClientSideLogger.Log(TargetOperation.Remote_RemoteSettings_Get,
                                UserEventType.Entry_Completion,
                                TargetType.RemoteSetting,
                                SubType.Start,
                                new NameValuePair { Name = "comment", Value = "PairRemoteViewModel: GetRemoteSettings" });

            UserAccountDirector.GetRemoteSettingsAsync(GlobalState.Account.Id,
                                                       GlobalState.ActiveRemote.Id,
                                                       GetRemoteSettingsCompleted, null);
        }

        /// <summary>
        /// Error and cancel are only logged, with the busy overlay hidden. The Wi-Fi update and
        /// save below run after every outcome.
        /// </summary>
        protected void GetRemoteSettingsCompleted(Calbelia.Harmony.Web.Data.Web.RemoteSettings remoteSettings,
                                                  Calbelia.Harmony.Web.Data.Access.ResponseData result)
        {
            if (result.Error != null) // Child page must handle if Error occurs
            {
                // hide busy
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.Remote_RemoteSettings_Get,
                                    UserEventType.Entry_Completion,
                                    TargetType.RemoteSetting,
                                    SubType.Stop,
                                    new NameValuePair {Name = "comment",
                                                     Value = "PairRemoteViewModel: GetRemoteSettings operation failed !"},
                                    new NameValuePair {Name = "Exception", Value = result.Error.Message},
                                    new NameValuePair {Name = "Stack Trace", Value = result.Error.StackTrace});
            }
            else if (result.Cancelled)
            {
                // hide busy
                UIStateHelper.HideBusy();

                ClientSideLogger.Log(TargetOperation.Remote_RemoteSettings_Get,
                                    UserEventType.Entry_Completion,
                                    TargetType.RemoteSetting,
                                    SubType.Stop,
                                    new NameValuePair { Name = "comment", Value = "PairRemoteViewModel: GetRemoteSettings operation is cancelled" });
            }
            else
            {
                // On error or cancel _remoteSettings keeps its earlier value, which is null on the
                // first pass, and UpdateWiFiConfiguration starts from that.
                _remoteSettings = remoteSettings.Settings;
            }

            // UpdateWiFiConfiguration returns true on every path, so the settings are saved each
            // time.
            if (UpdateWiFiConfiguration())
            {
                SaveRemoteSettings();
            }
            else
            {
               NavigateToUpgradeCompleteSync();
            }
        }

        /// <summary>
        /// Makes sure the settings contain IsWiFiEnabled with the single value "true", and sets the
        /// global WifiConnected flag. For example, an empty collection gains {IsWiFiEnabled, id 6,
        /// ["true"]}, and an existing ["false"] becomes ["true"].
        /// </summary>
        public bool UpdateWiFiConfiguration()
        {
            //Remote Settings may be empty for older account. So reinitialize if its null.
            if (_remoteSettings == null)
            {
                // A null collection, such as after a failed read, is replaced with an empty one so
                // that the setting can be added.
                _remoteSettings  = new ObservableCollection<RemoteSetting>();
            }

            //Get the WifiConfiguration configuration value.Look for the WiFiConfigKey
            var wifiConfigSetting = _remoteSettings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED);

            if (wifiConfigSetting == null) //Create new setting
            {
                _remoteSettings.Add(new RemoteSetting { Name = IS_WIFI_ENABLED, SettingId = 6, Values = new ObservableCollection<string>()});
                // Looking the setting up again after adding it returns the instance just added.
                wifiConfigSetting = _remoteSettings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED);
            }

            //Set the WiFi setting to true
            if (wifiConfigSetting != null)
            {
                // Clearing first leaves exactly one value, even if the setting held several
                // before.
                wifiConfigSetting.Values.Clear();
                GlobalState.SetValue<bool>("martiniWeb/WifiConnected", true);
                wifiConfigSetting.Values.Add("true");
            }
            return true;
        }

        /// <summary>
        /// Sends the whole collection, with the Wi-Fi setting changed, for the current account and
        /// active remote.
        /// </summary>
        public void SaveRemoteSettings()
        {
            ClientSideLogger.Log(TargetOperation.Remote_RemoteSettings_Save,
                                 UserEventType.Entry_Completion,
                                 TargetType.RemoteSetting,
                                 SubType.Start,
                                 new NameValuePair { Name = "comment", Value = "PairRemoteViewModel: SaveRemoteSettings" });

            UserAccountDirector.SaveRemoteSettingsAsync(GlobalState.Account.Id,
                                                        GlobalState.ActiveRemote.Id,
                                                        _remoteSettings,
                                                        SaveRemoteSettingsCompleted, null);
        }
        /// <summary>
        /// The response is not examined; the busy overlay is hidden and the flow moves to sync
        /// after success or failure.
        /// </summary>
        private void SaveRemoteSettingsCompleted(Web.Data.Access.ResponseData responseData)
        {
            UIStateHelper.HideBusy();

            ClientSideLogger.Log(TargetOperation.Remote_RemoteSettings_Save,
                                UserEventType.Entry_Completion,
                                TargetType.RemoteSetting,
                                SubType.Stop,
                                new NameValuePair { Name = "comment", Value = "PairRemoteViewModel: SaveRemoteSettings Completed" });
            
            NavigateToUpgradeCompleteSync();
        }

        /// <summary>
        /// Ends this screen's flow in the direct sync page.
        /// </summary>
        private void NavigateToUpgradeCompleteSync()
        {
            // The mode is reset before navigating, so later screens see WithoutHubUpgrade instead
            // of the mode that routed this flow.
            GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.WithoutHubUpgrade;
            GlobalState.NavigateToSync(this, "syncDirect");
        }

		/// <summary>
		/// Switches the HBus communicator to hot mode and starts hub provisioning in Wi-Fi mode.
		/// The handler for the reply detaches itself.
		/// </summary>
		private void ProvisionHubForJRFTypeRemote()
		{
			UIStateHelper.ShowBusy();
			HBusCommunicator.IsRFHotMode = true;
			HBusCommunicator.OnHubProvisionCompleted += new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(hbusCommunicator_OnHubProvisionCompleted);
			// Passes the Wi-Fi mode and the fixed value 180000 to the hub provisioning request.
			HBusCommunicator.InitiateHubProvision(RemoteMode.WiFi, 180000);
		}

		/// <summary>
		/// On success it fetches product capabilities, which leads into the household and settings
		/// steps. On failure it resets the upgrade mode and returns to the remote sync view.
		/// </summary>
		private void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
		{
			HBusCommunicator.OnHubProvisionCompleted -= new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(hbusCommunicator_OnHubProvisionCompleted);

            ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                UserEventType.Entry_Completion,
                                TargetType.Remote_AddRemoteByMode,
                                SubType.Stop,
                                new NameValuePair { Name = "comment", Value = "PairRemoteViewModel:OnHubProvisionCompleted" });
            
			// Success needs code 200 and non-null data; anything else takes the failure branch.
			if (args.ErrorCode == 200 && args != null && args.Data != null)
			{
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (GlobalState.Account != null && GlobalState.Account.Id != null)
                    {                        
                        UserAccountDirector.GetProductCapabilitiesAsync(
                            new Web.Data.Web.UserAccountDirector.ProductCapabilitiesRequest { accountId = Convert.ToInt64(GlobalState.Account.Id.Value) },
                            GetProductCapabilitiesCompleted, null);
                    }
                });
			}
			else
			{                
				ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
	                                    UserEventType.Entry_Completion,
	                                    TargetType.Remote_AddRemoteByMode,
	                                    SubType.Stop,
	                                    new NameValuePair { Name = "comment", Value = "PairRemoteViewModel:OnHubProvisionFailed" },
	    								new NameValuePair { Name = "Error", Value = args.ErrorCode.ToString() });

				// Send to failure screen
				GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.WithoutHubUpgrade;
				// Navigates through NavigateToSync with "remoteSyncView" instead of "syncDirect".
				GlobalState.NavigateToSync(this, "remoteSyncView");
			}
		}

		/// <summary>
		/// Requests unit properties so that the existing pairings can be recorded before pairing
		/// starts.
		/// </summary>
		private void BeginGetDeviceInfo_RemoteCommunicator()
		{
			UIStateHelper.ShowBusy();

			// When there is no unit or the communicator is already operating, no request is sent,
			// so the completion below, and with it InitiatePairing, is not reached from here.
			if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
			{
				RemoteCommunicator.GetDeviceInfoCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoCompleted);
				RemoteCommunicator.BeginGetDeviceInfo();
			}
		}

		/// <summary>
		/// Records the pairings from the unit's Response property as the baseline, logs their Equad
		/// ids, and then starts pairing.
		/// </summary>
		void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
		{
		    RemoteCommunicator.GetDeviceInfoCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoCompleted);
			UIStateHelper.HideBusy();

		    ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
		                        UserEventType.Entry_Completion,
		                        TargetType.Remote,
		                        SubType.View,
		                        new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : RemoteCommunicator_GetDeviceInfoCompleted" });
		    
		    if (e.Error == null &&
                RemoteCommunicator.ActiveUnit != null &&
                RemoteCommunicator.ActiveUnit.Properties != null &&
		        RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
		    {
		        // Replaced only when the read succeeded and the Response key is present; otherwise
		        // the earlier baseline, an empty list at first, remains.
		        m_HubExistingPairings = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
		        string hubPairingStr = string.Empty;
		        foreach (Pairing pairing in m_HubExistingPairings)
		        {
		            // Each Equad id is followed by "***" in the log text. For example, ids 3 and 9
		            // give "3***9***".
		            hubPairingStr += pairing.EquadId + "***";
		        }
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                    UserEventType.Entry_Completion,
                                    TargetType.Remote,
                                    SubType.View,
                                    new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : ExistingPairings - " + hubPairingStr });
		    }

            // Pairing starts whether or not the read succeeded. With an empty baseline, every
            // pairing read afterwards counts as new.
            InitiatePairing();
		}

		private void BeginGetDeviceInfo_HBusCommunicator()
		{
			// With no remote connected there is nothing to pair with: as InitiatePairing, nothing
			// is started, and the view tells that pairing failed.
			if (RemoteCommunicator.ActiveUnit == null)
			{
				IsPairingFailed = true;
				PairingStatusText = Resources.Tasks_Remote_RemoteSync_PairRemoteView.PairingFailureText;
				return;
			}
			UIStateHelper.ShowBusy();

			// Each HBus device-info handler detaches itself when it runs, so the next
			// GetHubDeviceInfo call for a later step does not run it again.
			HBusCommunicator.OnGetHubDeviceInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(HBusCommunicator_OnGetHubDeviceInfoCompleted);
			HBusCommunicator.GetHubDeviceInfo();
		}

        /// <summary>
        /// HBus counterpart of the baseline read. It stores the reported device list and logs each
        /// device by skin id, or by Equad id when the skin id is empty.
        /// </summary>
        void HBusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
			HBusCommunicator.OnGetHubDeviceInfoCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(HBusCommunicator_OnGetHubDeviceInfoCompleted);
		    UIStateHelper.HideBusy();

		    ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
		                        UserEventType.Entry_Completion,
		                        TargetType.Remote,
		                        SubType.View,
		                        new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : HBusCommunicator_OnGetHubDeviceInfoCompleted" });
		    
		    // The baseline is replaced only for a 200 reply that carries a device list; otherwise
		    // the initial empty list remains.
		    if (e.ErrorCode == 200 && e.Data != null && e.Data.Devices != null)
		    {
                m_HubExistingPairedDevices = e.Data.Devices;
                string hubPairingStr = string.Empty;
		        foreach (PairedDevice pairedDevice in m_HubExistingPairedDevices)
		        {
                    hubPairingStr += (string.IsNullOrEmpty(pairedDevice.SkinId) ? pairedDevice.EquadID : pairedDevice.SkinId) + "***";
		        }
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                    UserEventType.Entry_Completion,
                                    TargetType.Remote,
                                    SubType.View,
                                    new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : ExistingPairings - " + hubPairingStr });
		    }

            // Pairing starts after every outcome of the read.
            InitiatePairing();
        }

        /// <summary>
        /// Reads the unit properties again after a successful pairing so that the new pairing can
        /// be found.
        /// </summary>
        private void BeginGetDeviceInfoAfterPairing()
        {
            UIStateHelper.ShowBusy();

            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                RemoteCommunicator.GetDeviceInfoCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoAfterPairingCompleted);
                RemoteCommunicator.BeginGetDeviceInfo();
            }
        }

        void RemoteCommunicator_GetDeviceInfoAfterPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            // The whole handler runs on the dispatcher, so the detach and the property reads
            // happen when the dispatched action executes.
            SmartDispatcher.BeginInvoke(() =>
            {
                RemoteCommunicator.GetDeviceInfoCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoAfterPairingCompleted);

                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.View,
                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : RemoteCommunicator_GetDeviceInfoAfterPairingCompleted" });

                if (e.Error == null &&
                    RemoteCommunicator.ActiveUnit != null &&
                    RemoteCommunicator.ActiveUnit.Properties != null &&
                    RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
                {

                    // Filtered the same way as the baseline so that the two lists can be compared.
                    List<Pairing> currentHubPairings = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                    // A second dispatcher hop is queued before the comparison.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        NavigateNextForSpriteTypeSetup(currentHubPairings);
                    });
                }
                else
                {
                    // On a failed read this only hides the busy overlay, and the flow stops on
                    // this screen.
                    UIStateHelper.HideBusy();
                }
            });            
        }

        /// <summary>
        /// HBus counterpart of BeginGetDeviceInfoAfterPairing; it reads the hub's device list after
        /// pairing.
        /// </summary>
        private void BeginGetHubDeviceInfoAfterPairing()
        {
            UIStateHelper.ShowBusy();

            HBusCommunicator.OnGetHubDeviceInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(HBusCommunicator_OnGetHubDeviceInfoAfterPairingCompleted);            
            HBusCommunicator.GetHubDeviceInfo();
        }

        /// <summary>
        /// Runs on the dispatcher. A 200 reply that has a device list goes on to the comparison;
        /// any other reply only hides the busy overlay.
        /// </summary>
        void HBusCommunicator_OnGetHubDeviceInfoAfterPairingCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnGetHubDeviceInfoCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(HBusCommunicator_OnGetHubDeviceInfoAfterPairingCompleted);
                UIStateHelper.HideBusy();

                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.View,
                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : HBusCommunicator_OnGetHubDeviceInfoAfterPairingCompleted" });

                if (e.ErrorCode == 200 && e.Data != null && e.Data.Devices != null)
                {
                    NavigateNextForJRFTypeSetup(e.Data.Devices);
                }
                else
                {
                    UIStateHelper.HideBusy();
                }
            });           
        }

        /// <summary>
        /// Finds the newly paired remote among the current hub pairings and saves its capability.
        /// When none is found, it goes to settings or to sync.
        /// </summary>
        private void NavigateNextForSpriteTypeSetup(List<Pairing> currentHubPairings)
        {
            UIStateHelper.ShowBusy();

            string hubPairingStr = string.Empty;
            foreach (Pairing pairing in currentHubPairings)
            {
                hubPairingStr += pairing.EquadId + "***";
            }
            ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                UserEventType.Entry_Completion,
                                TargetType.Remote,
                                SubType.View,
                                new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : NewPairings - " + hubPairingStr });
            
            // Keeps pairings that have no baseline entry with the same EquadId and SurfaceId, and
            // takes the last one. For example, baseline [{1,a}] and current [{1,a},{2,b}] give
            // {2,b}.
            Pairing newPairedRemote = currentHubPairings.Where(p => !m_HubExistingPairings.Contains(m_HubExistingPairings.FirstOrDefault
                                                                            (ep => ep.EquadId == p.EquadId && ep.SurfaceId == p.SurfaceId)))
                                                        .LastOrDefault();

            // If nothing differs from the baseline, the last pairing whose Equad id is not the
            // RFEquadID of any account remote is used. For example, account ids [5] and current
            // [5,7] give 7.
            if (newPairedRemote == null)
            {
                // Second Chance
                // In case of Merida order, fetch last pairing where remote is not added to account
                newPairedRemote = currentHubPairings.Where(p => !GlobalState.Account.Remotes.Any(re => re.RFEquadID == p.EquadId))
                                                    .LastOrDefault();
            }

            if (newPairedRemote != null)
            {
                PutCapabilities(Convert.ToInt32(newPairedRemote.EquadId), newPairedRemote.SkinId);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.View,
                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : No New Pairing found" });
                // With no new pairing, a Houston2 remote product still gets its settings updated;
                // any other product goes straight to sync.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Houston2))
                {
                    GetRemoteSettings();   //Get Settings & Move forward
                }
                else
                {
                    NavigateToUpgradeCompleteSync();       // Should Never happen (defensive programming)
                }
            }
        }

        /// <summary>
        /// HBus counterpart of NavigateNextForSpriteTypeSetup; devices are matched by EquadID and
        /// RFID instead of SurfaceId.
        /// </summary>
        private void NavigateNextForJRFTypeSetup(List<PairedDevice> currentPairedDevices)
        {
            UIStateHelper.ShowBusy();

            string hubPairingStr = string.Empty;
            foreach (PairedDevice pairedDevice in currentPairedDevices)
            {
                hubPairingStr += (string.IsNullOrEmpty(pairedDevice.SkinId) ? pairedDevice.EquadID : pairedDevice.SkinId) + "***";
            }
            ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                UserEventType.Entry_Completion,
                                TargetType.Remote,
                                SubType.View,
                                new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : NewPairings - " + hubPairingStr });

            // A current device counts as new when no baseline device has the same EquadID and
            // RFID; the last of those is taken.
            PairedDevice newPairedRemote = currentPairedDevices.Where(p => !m_HubExistingPairedDevices.Contains(m_HubExistingPairedDevices.FirstOrDefault
                                                                            (ep => ep.EquadID == p.EquadID && ep.RFID == p.RFID)))
                                                        .LastOrDefault();

            // Fallback like the one above: the last device whose EquadID is not the RFEquadID of
            // any account remote.
            if (newPairedRemote == null)
            {
                // Second Chance
                // In case of Merida order, fetch last pairing where remote is not added to account
                newPairedRemote = currentPairedDevices.Where(p => !GlobalState.Account.Remotes.Any(re => re.RFEquadID == p.EquadID))
                                                    .LastOrDefault();
            }

            if (newPairedRemote != null)
            {
                PutCapabilities(Convert.ToInt32(newPairedRemote.EquadID), newPairedRemote.SkinId);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                     UserEventType.Entry_Completion,
                                     TargetType.Remote,
                                     SubType.View,
                                     new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : No New Pairing found" });
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Houston2))
                {
                    GetRemoteSettings();   //Get Settings & Move forward
                }
                else
                {
                    NavigateToUpgradeCompleteSync();       // Should Never happen (defensive programming)
                }
            }
        }

        /// <summary>
        /// Works out the paired remote's capability, records it globally and in
        /// _pairedRemoteSkinId, and saves it to the account together with Houston2.
        /// PutHubCapabilitiesCompleted then loads the product.
        /// </summary>
        private void PutCapabilities(int equadId, string skinId)
        {
            // An empty skin id, or "juniper" in any case, is replaced by the skin id derived from
            // the Equad id; any other skin id is kept. For example, "Juniper" becomes the
            // converted id, and "abc" stays "abc".
            _pairedRemoteSkinId = (string.IsNullOrEmpty(skinId) || skinId.ToLower().Equals("juniper", StringComparison.OrdinalIgnoreCase)) ?
                                    ModelNameUtil.ConvertEquadIdToSkinId(equadId) : skinId;
            
            ClientSideLogger.Log(TargetOperation.Remote_GetDeviceInfo,
                                 UserEventType.Entry_Completion,
                                 TargetType.Remote,
                                 SubType.View,
                                 new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel : In PutCapabilities - " +
                                    "_pairedRemoteSkinId: " + _pairedRemoteSkinId + ", skinId: " + skinId + " and equadId" + equadId });

            SupportedCapability capId;

            // 16417 equad id is for both Juniper/Lexington
            if (equadId == 16417 && string.IsNullOrEmpty(skinId))
            {
                // Only for this Equad id with an empty skin id is the derived skin id used; in
                // every other case the raw skin id, which may be "juniper", goes to the lookup.
                capId = ModelNameUtil.GetSupportedCapabilityBySkinId(_pairedRemoteSkinId, 16417);
            }
            else
            {
                capId = ModelNameUtil.GetSupportedCapabilityBySkinId(skinId, equadId);   // true remote product properties
            }
            // From here on the field holds the capability's numeric value as text. For example, a
            // value of 12 gives "12".
            _pairedRemoteSkinId = ((int)capId).ToString();

            GlobalState.SupportedCapabilityInPairing = (int)capId;

            Web.Data.Web.UserAccountDirector.UserHubCapabilities hc = new Web.Data.Web.UserAccountDirector.UserHubCapabilities();
            hc.Capabilities = new List<Web.Data.Web.UserAccountDirector.UserHubCapability>();
            // The saved list always has two entries: Houston2, marked with the data "upgraded",
            // and the capability of the paired remote. Both are type 1 and "enabled".
            hc.Capabilities.Add(new Web.Data.Web.UserAccountDirector.UserHubCapability { Name = SupportedCapability.Houston2.ToString(), Id = (int)SupportedCapability.Houston2, Type = 1, Status = "enabled", Data = "upgraded" });
            hc.Capabilities.Add(new Web.Data.Web.UserAccountDirector.UserHubCapability { Name = capId.ToString(), Id = (int)capId, Type = 1, Status = "enabled" });

            // The account id is sent as text; the completion ignores its result and continues with
            // the product lookup.
            UserAccountDirector.PutHubCapabilitiesAsync(GlobalState.Account.Id.Value.ToString(), hc, PutHubCapabilitiesCompleted);
        }

        /// <summary>
        /// Shows the cancel text and sets the flag. Nothing is stopped here; the next failed
        /// auto-pairing completion sees the flag and navigates to "cancel".
        /// </summary>
        public void HandleCancelButtonClick()
        {
            UIStateHelper.ShowBusy();
            PairingStatusText = Resources.Tasks_Remote_RemoteSync_PairRemoteView.CancelStatusText;
            _isMarkedForCancel = true;                        
        }

        private void GetRFConnectivityStatus()
        {
            if (RemoteCommunicator != null && !RemoteCommunicator.Operating && RemoteCommunicator.ActiveUnit != null)
            {
                DeferredExecutionManager.Execute(() =>
                    {
                        ClientSideLogger.Log(TargetOperation.Remote_CancelPairingRequest,
                                            UserEventType.Entry_Completion,
                                            TargetType.Remote_AddRemoteByMode,
                                            SubType.Start,
                                            new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: GetHubRFConnectivityStatus" });
                        HBusCommunicator.OnGetHubRFConnectivityStatusCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(HBusCommunicator_OnGetHubRFConnectivityStatusCompleted);
                        HBusCommunicator.GetHubRFConnectivityStatus();
                    }, 
                    () =>
                    {
                        return CanExecuteDeferredAction();
                    },
                    (int)DeferredExecutionManager.RetryTimeInerval.ThreeSeconds);
            }
            else
            {
                UIStateHelper.HideBusy();
                this.Navigate("cancel");
            }
        }

        private bool CanExecuteDeferredAction()
        {
            return (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating);
        }

        private void HBusCommunicator_OnGetHubRFConnectivityStatusCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            HBusCommunicator.OnGetHubRFConnectivityStatusCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(HBusCommunicator_OnGetHubRFConnectivityStatusCompleted);
            ClientSideLogger.Log(TargetOperation.Remote_CancelPairingRequest,
                                UserEventType.Entry_Completion,
                                TargetType.Remote_AddRemoteByMode,
                                SubType.Stop,
                                new NameValuePair { Name = "Comment", Value = "PairRemoteViewModel: OnGetHubRFConnectivityStatusCompleted" });
            
            DeferredExecutionManager.CancelAllDeferredActions();
            UIStateHelper.HideBusy();

            this.Navigate("cancel");
        }
    }
}
