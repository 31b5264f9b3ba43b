/*
 * Drives the replace-remote instruction step: it tracks whether a hub is connected, checks the hub
 * for existing provisioning and pairings, and then either moves on or shows a block message.
 * Activated subscribes to plug events and resets the flags in GlobalState. The Next action runs a
 * chain of callbacks: ValidateProvisioning on the ProvisionController, then its completion, then
 * CheckForHubWithPairing, then GetDeviceInfo, then NavigateFurther. If the user allows the flow on
 * a paired hub, HandleUnPairHubRequest issues one or two RF unpair calls through an
 * HBusCommunicator, and each completion triggers the next call or the final navigation. The step
 * states are passed between calls in GlobalState keys and in the two slot strings.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
    using Ninject.Core;
    using Calbelia.Harmony.Web.Library.Models;
    /// <summary>
    /// Every property setter raises PropertyChanged with the property's own name, so bound views
    /// refresh.
    /// </summary>
    public class ReplaceRemoteInstructionViewModel : ViewModel
    {
        /// <summary>
        /// Taken from the ServiceLocator in Activated, so it is null until Activated has run.
        /// </summary>
        private ProvisionController provisionController;
        /// <summary>
        /// Becomes true once a unit with skin "97" initializes without error, and false when any
        /// unit is unplugged; NextButtonStatus reads it.
        /// </summary>
        private bool inProgress;
        /// <summary>
        /// These hold pairing slot indexes as strings, where "0" means no slot is pending. They are
        /// filled in the GetDeviceInfo callback and reset to "0" once the unpair request for that
        /// slot is sent.
        /// </summary>
        private string SpriteSlottoUnpair = "0";
        private string JRFSlottoUnpair = "0";
        private bool m_IsHarmonySmartControl = true;
        private bool m_NextButtonEnabled;
        private bool m_IsHubConnectedText;
        /// <summary>
        /// Used as the unpair slot when the JRF and sprite slots are not both set. It is only
        /// overwritten when exactly one pairing is reported, so otherwise it keeps its earlier
        /// value, starting at 2.
        /// </summary>
        private int deviceIndex = 2;
        private HBusCommunicator hBusCommunicator;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        public bool IsHarmonySmartControl
        {
            get
            {
                return this.m_IsHarmonySmartControl;
            }

            set
            {
                this.m_IsHarmonySmartControl = value;
                this.RaisePropertyChanged("IsHarmonySmartControl");
            }
        }

        public bool NextButtonEnabled
        {
            get
            {
                return this.m_NextButtonEnabled;
            }

            set
            {
                this.m_NextButtonEnabled = value;

                this.RaisePropertyChanged("NextButtonEnabled");
            }
        }

        public bool IsHubConnectedText
        {
            get
            {
                return this.m_IsHubConnectedText;
            }

            set
            {
                this.m_IsHubConnectedText = value;
                this.RaisePropertyChanged("IsHubConnectedText");
            }
        }

        /// <summary>
        /// Picks the hub-specific instruction text only when the current product identifier is
        /// "97"; a null Product falls back to the generic text.
        /// </summary>
        public string Step1
        {
            get
            {
                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97" && !GlobalState.Product.ProductIdentifier.Contains("98"))
                {
                    return Tasks_Dashboard_Main_ReplaceRemoteInstructionView.HarmonyUltimateHubStepText1;
                }
                return Tasks_Dashboard_Main_ReplaceRemoteInstructionView.StepText1;
            }
        }
        public string Step2
        {
            get
            {
                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97" && !GlobalState.Product.ProductIdentifier.Contains("98"))
                {
                    return Tasks_Dashboard_Main_ReplaceRemoteInstructionView.HarmonyUltimateHubStepText2;
                }
                return Tasks_Dashboard_Main_ReplaceRemoteInstructionView.StepText2;
            }
        }

        /// <summary>
        /// Created on first read and then reused. Products with the FlexPackaging capability get
        /// the two-argument constructor with false; other products get the one-argument one.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (this.hBusCommunicator == null)
                {
                    // GlobalState.Product is dereferenced without a null check here, so it must be
                    // set before this getter runs.
                    if (GlobalState.Product.HasCapability(SupportedCapability.FlexPackaging))
                    {
                        this.hBusCommunicator = new HBusCommunicator(this.RemoteCommunicator, false);
                    }
                    else
                    {
                        this.hBusCommunicator = new HBusCommunicator(this.RemoteCommunicator);
                    }
                }

                return this.hBusCommunicator;
            }
        }

        /// <summary>
        /// Checks the unit that is already attached when the view activates, whereas
        /// IsHarmonyHubConnected checks a unit reported by a plug event.
        /// </summary>
        private bool IsAlreadyConnectedRemoteHarmonyHub()
        {
            return this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null && this.RemoteCommunicator.ActiveUnit.Skin.Equals("97");
        }

        private static bool IsHarmonyHubConnected(RemotePluggedEventArgs e)
        {
            return e.Unit != null && e.Unit.Skin.Equals("97");
        }

        public int DeviceIndex
        {
            get
            {
                return this.deviceIndex;
            }

            set
            {
                this.deviceIndex = value;
                this.RaisePropertyChanged("DeviceIndex");
            }
        }

        /// <summary>
        /// Handlers are added on every activation, and none are removed in this class.
        /// </summary>
        protected override void Activated()
        {
            this.RemoteCommunicator.UnitInitialized += this.RemoteCommunicator_UnitInitialized;
            this.RemoteCommunicator.UnitUnPlugged += this.RemoteCommunicator_UnitUnPlugged;
            // NextButtonEnabled and IsHubConnectedText are always set as opposites: Next is
            // enabled and the connect prompt hidden only for an already attached "97" unit while
            // inProgress is still false.
            if (!this.inProgress && this.IsAlreadyConnectedRemoteHarmonyHub())
            {
                NextButtonEnabled = true;
                IsHubConnectedText = false;
            }
            else
            {
                NextButtonEnabled = false;
                IsHubConnectedText = true;
            }
            // Clears the paired and provisioned flags so results from an earlier pass cannot block
            // this one.
            GlobalState.SetValue<bool>("temp/ispairedhub", false);
            GlobalState.SetValue<bool>("/martiniWeb/isprovisionedhub", false);
            this.provisionController = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
            // Passes this view model's State to the controller before any provisioning call uses
            // it.
            this.provisionController.State = State;
            IsHarmonySmartControl = true;

            // IsHarmonySmartControl stays true unless a unit is attached and the account's active
            // remote was originally product "97".
            if (RemoteCommunicator.ActiveUnit != null && GlobalState.Account != null && GlobalState.Account.ActiveRemote != null)
            {
                if (GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
                    IsHarmonySmartControl = false;
            }
            base.Activated();
        }

        public void HandleCancelAction()
        {
            Navigate("cancel");
        }

        private bool m_ShowBlockMessageForPairedHub;
        /// <summary>
        /// With no attached unit, the device-info query is skipped and NavigateFurther(false) is
        /// called, so only the isprovisionedhub flag can still block.
        /// </summary>
        public void CheckForHubWithPairing()
        {
            if (this.RemoteCommunicator.ActiveUnit != null)
            {
                UIStateHelper.ShowBusy();
                // Any running operation is cancelled first so BeginGetDeviceInfo can start.
                if (this.RemoteCommunicator.Operating)
                {
                    this.RemoteCommunicator.CancelCurrentOperation();
                }

                // The handler unsubscribes itself on completion, so each call of this method
                // handles one response.
                this.RemoteCommunicator.GetDeviceInfoCompleted += this.RemoteCommunicator_GetDeviceInfoCompleted;
                this.RemoteCommunicator.BeginGetDeviceInfo();
            }
            else
            {
                this.NavigateFurther(false);
            }
        }

        public bool ShowBlockMessageForPairedHub
        {
            get
            {
                return m_ShowBlockMessageForPairedHub;
            }
            set
            {
                m_ShowBlockMessageForPairedHub = value;
                RaisePropertyChanged("ShowBlockMessageForPairedHub");
            }
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            this.inProgress = false;
            this.NextButtonStatus();
        }

        /// <summary>
        /// Errors or units with other skins leave inProgress unchanged; the button state is still
        /// recomputed.
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (e.Error == null && IsHarmonyHubConnected(e))
            {
                this.inProgress = true;
            }

            this.NextButtonStatus();
        }

        /// <summary>
        /// Busy is hidden and the handler detached before the result is checked, so both happen on
        /// success and on error.
        /// </summary>
        private void RemoteCommunicator_GetDeviceInfoCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {
            UIStateHelper.HideBusy();
            this.RemoteCommunicator.GetDeviceInfoCompleted -= this.RemoteCommunicator_GetDeviceInfoCompleted;
            if (e.Error == null)
            {
                // Reads the pairing list from the unit's "Response" property after unsupported
                // pairings are filtered out.
                List<Pairing> listOfPairedDevices = ModelNameUtil.FilterOutUnsupportedPairings(this.RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (listOfPairedDevices != null)
                {
                    if (listOfPairedDevices.Count > 0)
                    {
                        Pairing deviceWithProductIdentifier = null;
                        // Keeps the first pairing whose EquadId maps to product "99"; its
                        // DeviceIndex becomes the JRF slot.
                        deviceWithProductIdentifier = listOfPairedDevices.FirstOrDefault<Pairing>(d => d != null && ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(d.EquadId)) == "99");
                        if (deviceWithProductIdentifier != null)
                            this.JRFSlottoUnpair = deviceWithProductIdentifier.DeviceIndex;
                        deviceWithProductIdentifier = listOfPairedDevices.FirstOrDefault<Pairing>(d => d != null && ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(d.EquadId)) == "98");
                        if (deviceWithProductIdentifier != null)
                            this.SpriteSlottoUnpair = deviceWithProductIdentifier.DeviceIndex;
                        // Example: with a single pairing whose DeviceIndex is "3", DeviceIndex
                        // becomes 3. With two or more pairings it keeps its previous value.
                        if (listOfPairedDevices.Count == 1)
                        {
                            DeviceIndex = Convert.ToInt32(listOfPairedDevices[0].DeviceIndex);
                        }
                        // Any non-empty list marks the hub as paired and calls
                        // NavigateFurther(true), which shows the block message.
                        GlobalState.SetValue<bool>("temp/ispairedhub", true);
                        SmartDispatcher.BeginInvoke(() => 
                            {
                                NavigateFurther(true);
                            }); 
                        return;
                    }
                }
            }
            // Reached on error, on a null list or on an empty list; navigation may still be
            // blocked by the isprovisionedhub flag.
            SmartDispatcher.BeginInvoke(() => 
            {
                NavigateFurther(false);
            }); 
        }

        /// <summary>
        /// Marks the global state as a replacement flow before the provisioning check starts.
        /// </summary>
        public void HandleNextAction()
        {
            GlobalState.SetValue<bool>("/martiniWeb/isReplacementFlow", true);
            this.CheckAlreadyProvisioned();
        }

        /// <summary>
        /// The temp/checkforprovisioned flag is set around the validation and cleared in the
        /// completion handler.
        /// </summary>
        private void CheckAlreadyProvisioned()
        {
            GlobalState.SetValue<bool>("temp/checkforprovisioned", true);
            // Removing the handler before adding it keeps repeated Next clicks from attaching it
            // twice.
            this.provisionController.GetProvisionInfoCompleted -= this.provisionController_ProvisionCompleted;
            this.provisionController.GetProvisionInfoCompleted += this.provisionController_ProvisionCompleted;
            this.provisionController.ValidateProvisioning(this.RemoteCommunicator);
        }

        /// <summary>
        /// Runs whatever the validation result was, since the event args are not inspected. Any
        /// running operation is cancelled so the device-info query can follow.
        /// </summary>
        private void provisionController_ProvisionCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            if (this.RemoteCommunicator.Operating)
            {
                this.RemoteCommunicator.CancelCurrentOperation();
            }
            GlobalState.SetValue<bool>("temp/checkforprovisioned", false);
            this.CheckForHubWithPairing();
        }

        public void HandleBlockRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
            Navigate("cancel");
        }

        /// <summary>
        /// A paired hub is unpaired first. Otherwise the next view depends on the active remote's
        /// original product: "97" goes to the Wi-Fi list, and anything else, including a missing
        /// unit or account, goes to pairing.
        /// </summary>
        public void HandleAllowRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
            if (GlobalState.GetValue<bool>("temp/ispairedhub"))
            {
                HandleUnPairHubRequest();
            }
            else
            {
                if (RemoteCommunicator.ActiveUnit != null && GlobalState.Account != null && GlobalState.Account.ActiveRemote != null)
                {
                    if (GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
                    {
                        Navigate("next_wifiList");
                    }
                    else
                    {
                        Navigate("next_PairControllerView");
                    }
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
        }

        /// <summary>
        /// Shows the block message instead of navigating when the hub reports pairings or is
        /// flagged as provisioned. Otherwise it routes by the current product: "97" goes to the
        /// Wi-Fi list, and anything else goes to pairing.
        /// </summary>
        public void NavigateFurther(bool blockNavigation)
        {
            UIStateHelper.HideBusy();
            if (blockNavigation || GlobalState.GetValue<bool>("/martiniWeb/isprovisionedhub"))
            {
                ShowBlockMessageForPairedHub = true;
            }
            else
            {
                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97")
                {
                    Navigate("next_wifiList");
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
        }

        /// <summary>
        /// Sends one unpair call here; any second call is chained from
        /// OnInitiateRFUnPairingCompleted.
        /// </summary>
        private void HandleUnPairHubRequest()
        {
            //send log to device log report that unpairing process starts
            ClientSideLogger.Log(TargetOperation.AppFixActions_ReplaceRemote_InitiateRFUnPairing, UserEventType.Method, TargetType.AppFix, SubType.AppFix, new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteInstructionViewModel: HandleAllowRMAFlowClick() -> HandleUnPairHubRequest" } });
            try
            {
                // Replaces the field directly, so later reads of the HBusCommunicator property
                // return this instance.
                hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                // Hot mode is turned off for the unpair sequence and turned back on in the
                // completion handler.
                hBusCommunicator.IsRFHotMode = false;
                hBusCommunicator.OnInitiateRFUnPairingCompleted += OnInitiateRFUnPairingCompleted;
                // Example: JRF "3" and sprite "4" unpairs slot 3 here and clears the JRF slot, and
                // the completion handler then unpairs slot 4.
                if (JRFSlottoUnpair != "0" && SpriteSlottoUnpair != "0")
                {
                    hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(JRFSlottoUnpair), "99");
                    JRFSlottoUnpair = "0";
                }
                else
                {
                    // Also taken when only the sprite slot is set; the completion handler then
                    // unpairs that slot after DeviceIndex.
                    hBusCommunicator.InitiateRFUnPairing(DeviceIndex, "99");
                }
            }
            catch (Exception RFUnPairingEx)
            {
                ClientSideLogger.Log(TargetOperation.AppFixActions_ReplaceRemote_InitiateRFUnPairing, UserEventType.Method, TargetType.AppFix, SubType.AppFix, new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteInstructionViewModel: HandleAllowRMAFlowClick() -> RFUnPairing" }, new NameValuePair() { Name = "IsRemoteConnected", Value = RemoteCommunicator.ActiveUnit != null ? "true" : "false" }, new NameValuePair() { Name = "Exception", Value = RFUnPairingEx.Message }, new NameValuePair() { Name = "Stack Trace", Value = RFUnPairingEx.StackTrace } });
                // On an exception the completion handler is detached, no navigation occurs, and
                // the view stays on the block step.
                HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            }
        }

        /// <summary>
        /// Resets to the disconnected state, then enables Next only while inProgress is true.
        /// </summary>
        private void NextButtonStatus()
        {
            this.NextButtonEnabled = false;
            this.IsHubConnectedText = true;

            if (this.inProgress)
            {
                this.NextButtonEnabled = true;
                this.IsHubConnectedText = false;
            }
        }

        /// <param name="sender">Instance of HBusCommunicator</param>
        /// <param name="e">Abstract Response Event Args</param>
        private void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // The handler detaches first and attaches again only if it sends another request, so
            // each response is handled once.
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            // A pending sprite slot is unpaired before anything else, and the result of the
            // previous call is not checked.
            if (SpriteSlottoUnpair != "0")
            {
                hBusCommunicator.OnInitiateRFUnPairingCompleted += OnInitiateRFUnPairingCompleted;
                hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(SpriteSlottoUnpair), "99");
                SpriteSlottoUnpair = "0";
                return;
            }

            //enable hot mode
            hBusCommunicator.IsRFHotMode = true;
            // Only the final response decides the outcome: an ErrorCode of 200 with a unit still
            // attached navigates by product, the same way NavigateFurther does.
            if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
            {
                //send log to device log report that unpairing process completes
                ClientSideLogger.Log(TargetOperation.AppFixActions, UserEventType.Method, TargetType.AppMethod, SubType.End, new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteInstructionViewModel: HandleAllowRMAFlowClick() : OnInitiateRFUnPairingCompleted" } });
                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97")
                {
                    Navigate("next_wifiList");
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
            else
            {
                // On failure, only an error log entry is written and no navigation takes place.
                ClientSideLogger.Log(TargetOperation.ShowError, UserEventType.Method, TargetType.AppMessageDialog, SubType.Error, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "ReplaceRemoteInstructionViewModel: HandleAllowRMAFlowClick(): Initiate RF UnPairing Failed" } });
            }
            return;
        }
    }
}
