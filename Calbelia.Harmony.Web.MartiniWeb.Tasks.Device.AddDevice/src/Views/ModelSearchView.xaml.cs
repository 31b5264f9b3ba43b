/*
 * Runs the model-search step of adding a device. It reacts to outcome strings reported by the
 * search control's view model and, for each one, opens a confirmation popup, shows an alert or
 * navigates to the next step. Most popup buttons use a one-shot pattern: the button handler
 * attaches a Closed handler, asks the popup to close, and that Closed handler detaches itself
 * before it acts. Most control events are subscribed when the view activates and removed when it
 * deactivates, while the outcome handler is attached once at construction. Steps share data
 * through GlobalState keys such as "/temp/addDevice", and the last device in the account list is
 * taken as the one just added.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using System.Collections.ObjectModel;
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Data = Calbelia.Harmony.Web.Data;
    public partial class ModelSearchView : View
    {
        public ModelSearchView()
        {
            InitializeComponent();
            // This dereferences ModelSearchControl.ViewModel, so it must run after
            // InitializeComponent has loaded the markup. Because it runs once here rather than in
            // Activate, search outcomes are handled even while the view is inactive.
            ConnectModelViewEvents();
        }       
        public override void Activate(bool activate)
        {
            // The base activation runs first, so ViewModel and its State are ready before the
            // state keys below are read and removed.
            base.Activate(activate);

            if (activate)
            {
              
                // NavigateMultiCode sets this marker before it leaves for the multi-code step.
                // Removing it when the view is shown again stops a stale marker from steering a
                // later remote view back here.
                if (ViewModel.State[StateType.GlobalState].GetState<string>("/martiniWeb/originalRemoteViewNavigationSource") != null)
                {
                    ViewModel.State[StateType.GlobalState].RemoveState("/martiniWeb/originalRemoteViewNavigationSource");  
                }

                // This clears any input list left in global state by an earlier pass through the
                // flow, so the next device starts with no leftover inputs.
                if (GlobalState.GetValue<ObservableCollection<Library.Models.Device.DragInputBase>>("temp/privateadddevice/yourInputList") != null)
                {
                    ViewModel.State[StateType.GlobalState].RemoveState("temp/privateadddevice/yourInputList");
                }
                // Handlers are attached on each activation. The else branch detaches the handlers
                // it lists when the view deactivates.
                DeviceConfirmationControl.YesClicked += DeviceConfirmationControl_YesClicked;
                DeviceConfirmationControl.NoClicked += DeviceConfirmationControl_NoClicked;
                DeviceConfirmationControl.OKClicked += DeviceConfirmationControl_OKClicked;            
                ModelTypoControl.NoneOfTheAboveSelected += ModelTypoControl_NoneOfTheAboveSelected;               
                ModelTypoControl.AlertSecondHueAdded += ModelTypoControl_AlertSecondHueAdded;
                ModelTypoControl.AlertSecondNestAdded += ModelTypoControl_AlertSecondNestAdded;
                ModelTypoControl.DeviceWithIPControlAdded += ModelTypoControl_DeviceWithIPControlAdded;
                ModelTypoControl.OriginalDeviceSelected += ModelTypoControl_OriginalDeviceSelected;
                ModelTypoControl.SuggestedDeviceSelected += ModelTypoControl_SuggestedDeviceSelected;
                ModelTypoControl.SuggestedMultiCodeDeviceSelected += ModelTypoControl_SuggestedMultiCodeDeviceSelected;
                ModelTypoControl.OKClicked += ModelTypoControl_OKClicked;
                PrivateDeviceConfirmationControl.YesSelected += PrivateDeviceConfirmationControl_YesSelected;
                PrivateDeviceConfirmationControl.NoSelected += PrivateDeviceConfirmationControl_NoSelected;
                // This puts the caret back in the manufacturer box, so the user can type as soon
                // as the view is shown.
                ModelSearchControl.RefreshAndFocusAutoCompleteManufacturer();
            }
            else
            {
                DeviceConfirmationControl.YesClicked -= DeviceConfirmationControl_YesClicked;
                DeviceConfirmationControl.NoClicked -= DeviceConfirmationControl_NoClicked;
                DeviceConfirmationControl.OKClicked -= DeviceConfirmationControl_OKClicked;                
                ModelTypoControl.NoneOfTheAboveSelected -= ModelTypoControl_NoneOfTheAboveSelected;               
                ModelTypoControl.OriginalDeviceSelected -= ModelTypoControl_OriginalDeviceSelected;
                ModelTypoControl.SuggestedDeviceSelected -= ModelTypoControl_SuggestedDeviceSelected;
                ModelTypoControl.SuggestedMultiCodeDeviceSelected -= ModelTypoControl_SuggestedMultiCodeDeviceSelected;
                ModelTypoControl.OKClicked -= ModelTypoControl_OKClicked;
                ModelTypoControl.DeviceWithIPControlAdded -= ModelTypoControl_DeviceWithIPControlAdded;
                PrivateDeviceConfirmationControl.YesSelected -= PrivateDeviceConfirmationControl_YesSelected;
                PrivateDeviceConfirmationControl.NoSelected -= PrivateDeviceConfirmationControl_NoSelected;
            }
        }

        
        private void ModelTypoControl_OKClicked(object sender, EventArgs e)
        {
            // The Closed handler is attached before CloseDialog, so it is already in place if the
            // popup raises Closed during the call itself.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed;
            ModelTypoPopupControl.CloseDialog();           
        }

        private void ModelTypoPopupControl_Closed(object sender, EventArgs e)
        {
            // Detaching first makes the handler one-shot. A later close of the same popup, opened
            // for another outcome, will not trigger cancel navigation.
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed;
            this.Navigate("cancel");            
        }

        private void DeviceConfirmationControl_OKClicked(object sender, EventArgs e)
        {
            DeviceConfirmationPopupControl.Closed += DeviceConfirmationPopupControl_Closed;
            DeviceConfirmationPopupControl.CloseDialog();
            // This local shadows the view's ViewModel property and points at the search user
            // control's model. Clearing the selected model and manufacturer empties both inputs
            // before the cancel navigation that follows the close.
            var ViewModel = (Tasks.Device.AddDevice.UserControls.ViewModels.ModelSearchUserControlModel)this.ModelSearchControl.ViewModel;
            ViewModel.SelectedDeviceModel = string.Empty;
            ViewModel.SelectedManufacturer = string.Empty;
        }

        private void DeviceConfirmationPopupControl_Closed(object sender, EventArgs e)
        {
            // The handler is one-shot, like the typo popup's Closed handler, so only this close
            // leads to "cancel".
            DeviceConfirmationPopupControl.Closed -= DeviceConfirmationPopupControl_Closed;
            this.Navigate("cancel");            
        }
        
        #region State Management Code
        /// <summary>
        /// Connects events which should be handled before a view becomes active.
        /// </summary>
        protected virtual void ConnectModelViewEvents()
        {
            ((IGuidableOperation)ModelSearchControl.ViewModel).OperationComplete += ModelSearchView_OperationComplete;
        }

        /// <summary>
        /// Initializes the programmatic components.
        /// </summary>
        public void InitializeProgrammaticComponents()
        {
            this.CancelConfirmControl = new Library.Core.Controls.CancelConfirmationControl();
            this.DeviceConfirmationPopupControl = new Library.Core.Controls.PopupConfirmationControl();
            this.DeviceConfirmationControl = new Tasks.Device.AddDevice.UserControls.DeviceConfirmationUserControl();
            this.MultiCodeDeviceConfirmationPopupControl = new Library.Core.Controls.PopupConfirmationControl();
            this.ModelTypoPopupControl = new Library.Core.Controls.PopupConfirmationControl();
            this.ModelTypoControl = new Tasks.Device.AddDevice.UserControls.ModelTypoUserControl();
            this.PrivateDeviceConfirmationPopupControl = new Library.Core.Controls.PopupConfirmationControl();
            this.PrivateDeviceConfirmationControl = new Tasks.Device.AddDevice.UserControls.PrivateDeviceConfirmationUserControl();
        }

        /// <summary>
        /// Event for when the model search view model completes an operation.
        /// The value names the outcome of the operation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data holding the outcome of the operation.</param>
        protected void ModelSearchView_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            // Outcome strings come from the search control's view model. A value not listed here
            // matches no case and has no effect.
            switch (e.Value)
            {
                case "CancelWithInputData":
                    // The manufacturer dropdown is closed before the dialog opens, so its list is
                    // not left showing while the user answers. The null checks let this step be
                    // skipped if the control or its autocomplete box is not there.
                    if (this.ModelSearchControl != null && this.ModelSearchControl.AutoCompleteManufacturer != null)
                        this.ModelSearchControl.AutoCompleteManufacturer.IsDropDownOpen = false;
                    SetCancelConfirmationControlCaptionsWithInputData();
                    CancelConfirmControl.OpenConfirmationDialog();
               break;
                case "CancelWithNoInputData":
                    // In guided mode the user is asked to confirm even when nothing was typed.
                    // Outside guided mode an empty form cancels at once, with no dialog.
                    if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                    {
                        SetCancelConfirmationControlCaptionsWithoutInputData();
                        if (this.ModelSearchControl != null && this.ModelSearchControl.AutoCompleteManufacturer != null)
                            this.ModelSearchControl.AutoCompleteManufacturer.IsDropDownOpen = false;
                        CancelConfirmControl.OpenConfirmationDialog();
                    }
                    else
                        this.Navigate("cancel");
                    break;
                case "MatchNotFound":
                    // The user is asked whether to add the model as a private device. A Yes leads
                    // through PrivateDeviceConfirmed to "deviceMetadata", and a No only closes the
                    // popup.
                    PrivateDeviceConfirmationPopupControl.OpenDialog();
                    break;
                case "RemoteModelFound":
                    ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).IsRemoteModelAlertPopupOpen = true;
                    break;
                case "ExactMatchFound":
                    // This reads the match chosen by the search. The branches below take the first
                    // condition that holds, so their order decides the route. For example, a
                    // multi-zone match that also needs the FAQ opens the confirmation popup and
                    // never reaches MultiZoneAdd.
                    GlobalDevice selectedModelDevice = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");

                    ObservableCollection<Data.Web.PrioritizedDeviceCapability> selectedDevicePriorityCapabilities = new ObservableCollection<Data.Web.PrioritizedDeviceCapability>();
                    if (null != selectedModelDevice && null != selectedDevicePriorityCapabilities && null != selectedModelDevice.DeviceCapabilitiesWithPriority)
                    {
                        // The platform capability list is converted to the web type so it can be
                        // tested for MultiZone below. If the device or its list is null, the empty
                        // collection is kept and the multi-zone test fails.
                        selectedDevicePriorityCapabilities = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(selectedModelDevice.DeviceCapabilitiesWithPriority);
                    }
                    if (((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).CheckFaqNeeded())
                    {
                        DeviceConfirmationPopupControl.OpenDialog();
                    }
                    else if (selectedModelDevice != null && selectedDevicePriorityCapabilities != null && selectedDevicePriorityCapabilities.Any(cap => cap.DeviceCapability == Data.Web.DeviceCapabilityType.MultiZone))
                    {
                        // A fresh state object carries only the zone flow mode to the
                        // "MultiZoneAdd" target.
                        var tempState = new Library.WFM.Core.State.StateBase();
                        tempState.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.MultiZoneAdd);
                        Navigate("MultiZoneAdd", tempState);
                    }
                    else if (GlobalState.IsHCOpenAuthDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")) && GlobalState.IsHCCapabilitySupported(SupportedCapability.HC, false) && !GlobalState.IsBlockedHomeControlDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                    {
                        // An open-auth home-control device takes the "addNest" route, but only
                        // when HC is supported and the device is not blocked for home control.
                        Navigate("addNest");
                    }
                    else if (GlobalState.IsHCPairingDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")) && GlobalState.IsHCCapabilitySupported(SupportedCapability.HC, false) && !GlobalState.IsBlockedHomeControlDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                    {
                        // A pairing device goes to "addHue" under the same two conditions as the
                        // open-auth branch above.
                        Navigate("addHue");
                    }
                    else if (((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).CheckIsHueAdded() && !((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).CheckFaqNeeded())
                    {
                        DeviceConfirmationPopupControl.OpenDialog();
                    }
                    else
                    {
                        // Unsubscribing before subscribing leaves exactly one subscription when
                        // several exact matches arrive in a row. Otherwise the handler would
                        // navigate once per stale subscription. It is subscribed before the add
                        // starts, as a platform that answers at once completes it within the click.
                        Library.Common.Messenger.Unsubscribe<ExactDeviceMatchCompletedMessage>(DeviceConfirmedForExactMatch);
                        Library.Common.Messenger.Subscribe<ExactDeviceMatchCompletedMessage>(DeviceConfirmedForExactMatch);
                        // The confirmation control's view model is given this view's state, so its
                        // Yes handling reads and writes the same state as this view.
                        DeviceConfirmationControl.ViewModel.State = ViewModel.State;
                        // Calling Yes_Click directly confirms the match without showing the popup.
                        // The add finishes with an ExactDeviceMatchCompletedMessage, which
                        // DeviceConfirmedForExactMatch handles to choose the next step.
                        this.DeviceConfirmationControl.Yes_Click(sender, new RoutedEventArgs());
                    }
                    break;               
                    
                case "ExactMultiCodeMatchFound":
                    (this.ViewModel as Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel).SetMultiCodeDevice();
                    MultiCodeDeviceConfirmationPopupControl.OpenDialog();
                    break;

                case "CloseMatchesFound":
                    // The typo control lists close matches. Each choice it raises is routed
                    // through its own one-shot Closed handler further down.
                    ModelTypoPopupControl.OpenDialog();
                    break;
            }
        }

        private void NavigateMultiCode()
        {
            if (this.ViewModel != null)
            {
                // This marks the source so the multi-code step can navigate back here. Activate
                // removes the marker when this view is shown again.
                this.ViewModel.State[StateType.GlobalState].SetState<string>("/martiniWeb/originalRemoteViewNavigationSource", "backToModelSearchView");
            }
            // Both conditions are needed for the newer flow. For example, with the flow flag true
            // but the product lacking HARMONY_EXT_MULTIPLE_CODE_SETUP, navigation goes to
            // "multiCode".
            if (GlobalState.GetValue<bool>("/martiniWeb/multiCodeAddDeviceFlow") && GlobalState.Product.HasCapability(SupportedCapability.HARMONY_EXT_MULTIPLE_CODE_SETUP, false))
            {
                this.Navigate("NewMulticode");
            }
            else
            {
                this.Navigate("multiCode");
            }
        }

        private void SetCancelConfirmationControlCaptionsWithInputData()
        {
            // If the PageStrings resource is missing, no binding is made and the control keeps
            // whatever captions it had before.
            if (Resources != null && Resources["PageStrings"] != null)
            {
                // A OneWay binding to the PageStrings resource lets the caption follow changes in
                // that resource object without writing anything back.
                Binding headerTextBinding = new Binding("CancelConfirmationTitle");
                headerTextBinding.Mode = BindingMode.OneWay;
                headerTextBinding.Source = Resources["PageStrings"];
                CancelConfirmControl.SetBinding(Library.Core.Controls.CancelConfirmationControl.HeaderTextProperty, headerTextBinding);

                Binding subTitle1Binding = new Binding("CancelConfirmationSubTitle1");
                subTitle1Binding.Mode = BindingMode.OneWay;
                subTitle1Binding.Source = Resources["PageStrings"];
                CancelConfirmControl.SetBinding(Library.Core.Controls.CancelConfirmationControl.SubTitle1Property, subTitle1Binding);
            }
        }

        private void SetCancelConfirmationControlCaptionsWithoutInputData()
        {
            // This binds the same two properties as
            // SetCancelConfirmationControlCaptionsWithInputData, using the "WithNoData" string
            // keys. Whichever method ran last decides the captions shown.
            if (Resources != null && Resources["PageStrings"] != null)
            {
                Binding headerTextBinding = new Binding("CancelConfirmationTitleWithNoData");
                headerTextBinding.Mode = BindingMode.OneWay;
                headerTextBinding.Source = Resources["PageStrings"];
                CancelConfirmControl.SetBinding(Library.Core.Controls.CancelConfirmationControl.HeaderTextProperty, headerTextBinding);

                Binding subTitle1Binding = new Binding("CancelConfirmationSubTitle1WithNoData");
                subTitle1Binding.Mode = BindingMode.OneWay;
                subTitle1Binding.Source = Resources["PageStrings"];
                CancelConfirmControl.SetBinding(Library.Core.Controls.CancelConfirmationControl.SubTitle1Property, subTitle1Binding);
            }
        }

        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // Confirming the dialog leaves the flow through the "cancel" route, the same route
            // used when there is no input outside guided mode.
            this.Navigate("cancel");
        }
        protected void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
        }

        private void DeviceConfirmationControl_NoClicked(object sender, EventArgs e)
        {
            // This is the one-shot Closed pattern: DeviceNotConfirmed runs only after the
            // confirmation popup has finished closing.
            DeviceConfirmationPopupControl.Closed += ModelTypoPopupControl_Closed_WithDeviceNotConfirmed;
            DeviceConfirmationPopupControl.CloseDialog();            
        }

        private void ModelTypoPopupControl_Closed_WithDeviceNotConfirmed(object sender, EventArgs e)
        {
            DeviceConfirmationPopupControl.Closed -= ModelTypoPopupControl_Closed_WithDeviceNotConfirmed;
            DeviceNotConfirmed();
        }

        private void DeviceConfirmationControl_YesClicked(object sender, EventArgs e)
        {
            // If no match is stored, the multi-zone check is skipped and control goes straight to
            // the home-control test.
            GlobalDevice selectedModelDevice = GlobalState.GetValue<Data.HarmonyPlatform.DeviceManager.GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
            if (null != selectedModelDevice)
            {
                ObservableCollection<Data.Web.PrioritizedDeviceCapability> selectedDevicePriorityCapabilities = new ObservableCollection<Data.Web.PrioritizedDeviceCapability>();
                if (null != selectedDevicePriorityCapabilities && null != selectedModelDevice.DeviceCapabilitiesWithPriority)
                {
                    selectedDevicePriorityCapabilities = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(selectedModelDevice.DeviceCapabilitiesWithPriority);
                }

                if (null != selectedDevicePriorityCapabilities)
                {
                    // The multi-zone route needs a MultiZone capability on the device and
                    // INTERNAL_ENABLE_HOME_ZONE on the product. The early return skips the
                    // home-control and default paths.
                    if (selectedDevicePriorityCapabilities.Any(cap => cap.DeviceCapability == Data.Web.DeviceCapabilityType.MultiZone) && GlobalState.Product.HasCapability(SupportedCapability.INTERNAL_ENABLE_HOME_ZONE, false))
                    {
                        // The dialog is closed without a Closed handler, so navigation starts at
                        // once and does not wait for the close to finish.
                        DeviceConfirmationPopupControl.CloseDialog();
                        var tempState = new Library.WFM.Core.State.StateBase();
                        tempState.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.MultiZoneAdd);
                        Navigate("MultiZoneAdd", tempState);
                        return;
                    }
                }
            }
            // Both pairing and open-auth devices enter this branch only when the HC capability is
            // supported.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC, false) && (GlobalState.IsHCOpenAuthDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")) || GlobalState.IsHCPairingDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice"))))
            {
                DeviceConfirmationPopupControl.CloseDialog();
                // Navigation happens only when the active remote is in Media mode. Otherwise the
                // popup closes and the view stays where it is.
                if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == ListMode.Media)
                {
                    if (GlobalState.IsHCOpenAuthDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                    {
                        Navigate("addNest");
                    }
                    else if (GlobalState.IsHCPairingDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                    {
                        Navigate("addHue");
                    }
                }
            }
            else
            {
                // Detaching before attaching leaves exactly one handler if Yes is clicked more
                // than once before the popup closes, so DeviceConfirmed runs once.
                DeviceConfirmationPopupControl.Closed -= ModelTypoPopupControl_Closed_WithDeviceConfirmed;
                DeviceConfirmationPopupControl.Closed += ModelTypoPopupControl_Closed_WithDeviceConfirmed;
                DeviceConfirmationPopupControl.CloseDialog();
            }
        }
        

        private void ModelTypoPopupControl_Closed_WithDeviceConfirmed(object sender, EventArgs e)
        {
            var device = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");
            DeviceConfirmationPopupControl.Closed -= ModelTypoPopupControl_Closed_WithDeviceConfirmed;
            DeviceConfirmed();
        }

        protected void DeviceConfirmed()
        {
            // The device just added is taken to be the last one in the account list. Last() throws
            // if the list is empty, so at least one device must be there.
            DeviceAdditionNavigation(GlobalState.Account.Devices.Last());
        }

        public void DeviceConfirmedForExactMatch(ExactDeviceMatchCompletedMessage message)
        {
            // The handler unsubscribes itself, so each exact-match add navigates once. The
            // ExactMatchFound branch subscribes it again for the next add.
            Library.Common.Messenger.Unsubscribe<ExactDeviceMatchCompletedMessage>(DeviceConfirmedForExactMatch);
            DeviceAdditionNavigation(GlobalState.Account.Devices.Last());
        }

        protected void DeviceNotConfirmed()
        {

        }

        private void PrivateDeviceConfirmationControl_NoSelected(object sender, EventArgs e)
        {
            // The one-shot Closed handler calls PrivateDeviceNotConfirmed only after the popup has
            // closed.
            PrivateDeviceConfirmationPopupControl.Closed += ModelTypoPopupControl_Closed_WithPrivateDeviceNotConfirmed;
            PrivateDeviceConfirmationPopupControl.CloseDialog();
        }

        private void ModelTypoPopupControl_Closed_WithPrivateDeviceNotConfirmed(object sender, EventArgs e)
        {
            PrivateDeviceConfirmationPopupControl.Closed -= ModelTypoPopupControl_Closed_WithPrivateDeviceNotConfirmed;
            PrivateDeviceNotConfirmed();
        }

        private void PrivateDeviceConfirmationControl_YesSelected(object sender, EventArgs e)
        {
            // Once the popup has closed, the user is sent on to "deviceMetadata" through
            // PrivateDeviceConfirmed.
            PrivateDeviceConfirmationPopupControl.Closed += ModelTypoPopupControl_Closed_WithPrivateDeviceConfirmed;
            PrivateDeviceConfirmationPopupControl.CloseDialog();
        }

        private void ModelTypoPopupControl_Closed_WithPrivateDeviceConfirmed(object sender, EventArgs e)
        {
            PrivateDeviceConfirmationPopupControl.Closed -= ModelTypoPopupControl_Closed_WithPrivateDeviceConfirmed;
            PrivateDeviceConfirmed();
        }
        protected void PrivateDeviceConfirmed()
        {
            base.Navigate("deviceMetadata");
        }
       
        protected void PrivateDeviceNotConfirmed()
        {

        }

        private void ModelTypoControl_SuggestedDeviceSelected(object sender, EventArgs e)
        {
            // The suggested device is handled only after the typo popup has closed, through its
            // one-shot Closed handler.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_WithSuggestedDeviceSelected;
            ModelTypoPopupControl.CloseDialog();
        }

        private void ModelTypoControl_OperationCompleted(object sender, EventArgs e)
        {
            // This closes the typo popup and, once it has closed, goes on as for a
            // suggested-device choice.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_WithSuggestedDeviceSelected;
            ModelTypoPopupControl.CloseDialog();
        }

        private void ModelTypoPopupControl_Closed_WithSuggestedDeviceSelected(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_WithSuggestedDeviceSelected;
            SuggestedDeviceSelected();
        }

        private void ModelTypoControl_SuggestedMultiCodeDeviceSelected(object sender, EventArgs e)
        {
            // After the popup closes, SuggestedMultiCodeDeviceSelected leads on into
            // NavigateMultiCode.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_WithSuggestedMultiCodeDeviceSelected;
            ModelTypoPopupControl.CloseDialog();
        }

        private void ModelTypoPopupControl_Closed_WithSuggestedMultiCodeDeviceSelected(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_WithSuggestedMultiCodeDeviceSelected;
            SuggestedMultiCodeDeviceSelected();
        }

        private void ModelTypoControl_OriginalDeviceSelected(object sender, EventArgs e)
        {
            // Keeping the model as typed leads to "deviceMetadata" once the typo popup has closed.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_WithOriginalDeviceSelected;
            ModelTypoPopupControl.CloseDialog();
        }
        private void ModelTypoPopupControl_Closed_WithOriginalDeviceSelected(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_WithOriginalDeviceSelected;
            OriginalDeviceSelected();
        }
        private void ModelTypoControl_NoneOfTheAboveSelected(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_WithNoneOfTheAboveSelected;
            ModelTypoPopupControl.CloseDialog();
            // Only a ModelTypoArgs instance can carry the limit flag. Any other args type gives
            // null here, and no alert is shown.
            var eventArgs = e as Data.Web.ModelTypoArgs;
            if (eventArgs != null && eventArgs.ShowDeviceLimitExceededPopUp)
                ModelSearchControl.ShowMaxDeviceLimitReachedAlerPopUp();
        }
        private void ModelTypoControl_AlertSecondHueAdded(object sender, EventArgs e)
        {
            // The Closed handler sets SecondHueAlertPopUp on the search control's model, which is
            // how the duplicate alert is raised.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_AlertSecondHueAdded;
            ModelTypoPopupControl.CloseDialog();
        }
        private void ModelTypoControl_AlertSecondNestAdded(object sender, EventArgs e)
        {
            // The Closed handler calls InvokeDuplicatePopupThroughTypo on the search control's
            // model once the popup has closed.
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_AlertSecondNestAdded;
            ModelTypoPopupControl.CloseDialog();
        }
        private void ModelTypoControl_DeviceWithIPControlAdded(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed += ModelTypoPopupControl_Closed_DeviceWithIPControlAdded;
            ModelTypoPopupControl.CloseDialog();
        }
        private void ModelTypoPopupControl_Closed_DeviceWithIPControlAdded(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_DeviceWithIPControlAdded; 
            // The IP scan step is reached only when the session is not impersonated. Otherwise the
            // popup closes and there is no navigation.
            if (!GlobalState.GetValue<bool>("IsImpersonated")) ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).NavigationAfterDeviceAddition("IPScan");
        }

        private void ModelTypoPopupControl_Closed_WithNoneOfTheAboveSelected(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_WithNoneOfTheAboveSelected;
            NoneOfTheAboveSelected();
        }
        private void ModelTypoPopupControl_Closed_AlertSecondHueAdded(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_AlertSecondHueAdded;
            AlertSecondHueAdded();
        }
        private void ModelTypoPopupControl_Closed_AlertSecondNestAdded(object sender, EventArgs e)
        {
            ModelTypoPopupControl.Closed -= ModelTypoPopupControl_Closed_AlertSecondNestAdded;
            AlertSecondNestAdded();
        }

        protected void SuggestedDeviceSelected()
        {
            // The busy indicator is hidden first, so it is not left showing on either path below.
            UIStateHelper.HideBusy();
            var device = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");
            // The FAQ popup needs all three conditions: the view model wants the FAQ, a device is
            // staged, and that device is a home-automation device. Otherwise the flow goes on with
            // the last account device.
            if (((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).CheckFaqNeeded() && device != null && GlobalState.IsHomeAutomationDevice(device))
            {
                DeviceConfirmationPopupControl.OpenDialog();
            }
            else if (GlobalState.Account.Devices.Count > 0)
            {
                DeviceAdditionNavigation(GlobalState.Account.Devices.Last());
            }
        }

        protected void SuggestedMultiCodeDeviceSelected()
        {
            NavigateMultiCode();
        }

        protected void OriginalDeviceSelected()
        {
            // This leads to the same "deviceMetadata" target as a confirmed private device.
            base.Navigate("deviceMetadata");
        }

        protected void NoneOfTheAboveSelected()
        {
            
        }
        protected void AlertSecondHueAdded()
        {
            ((Tasks.Device.AddDevice.UserControls.ViewModels.ModelSearchUserControlModel)(this.ModelSearchControl.ViewModel)).SecondHueAlertPopUp = true;
        }
        protected void AlertSecondNestAdded()
        {
            ((Tasks.Device.AddDevice.UserControls.ViewModels.ModelSearchUserControlModel)(this.ModelSearchControl.ViewModel)).InvokeDuplicatePopupThroughTypo();
        }

        #endregion

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            // Saying No only closes the multi-code popup, so the user stays on the search view.
            MultiCodeDeviceConfirmationPopupControl.CloseDialog();
        }

        private void WifiErrorAlertPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).HandleWifiErrorAlertPopupOkClicked();
        }

        private void HandleRemoteModelAlertPopupOkClicked(object sender, RoutedEventArgs e)
        {
            ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).IsRemoteModelAlertPopupOpen = false;
            var modelSearchUserControl = this.ModelSearchControl;
            modelSearchUserControl.ModelTextBox.Text = string.Empty;
            // After the alert, the model box is cleared and focused so the user can type another
            // model straight away.
            modelSearchUserControl.ModelTextBox.Focus();
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's completion is reported before the popup closes and NavigateMultiCode
            // picks the multi-code target.
            YesButton.ActionCompleted();
            MultiCodeDeviceConfirmationPopupControl.CloseDialog();
            NavigateMultiCode();
        }

        private void DeviceAdditionNavigation(Data.Web.Device device)
        {
            // The IP scan route needs all of these: the product's IP-control enablement, IP or TCP
            // control on the device, the Wi-Fi flag, Wi-Fi transport and no impersonation. For
            // example, an IP-capable Wi-Fi device in an impersonated session falls through to
            // ExactMatchNavigation.
            if (GlobalState.Product.HasCapability(SupportedCapability.INTERNAL_IPCONTROL_ENABLEMENT, false))
            {
                if (GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))
                {
                    if (GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && device.Transport == Transport.Wifi && !GlobalState.GetValue<bool>("IsImpersonated"))
                    {
                        ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).NavigationAfterDeviceAddition("IPScan");
                        return;
                    }
                }
            }
            ((Tasks.Device.AddDevice.ViewModels.ModelSearchViewModel)this.ViewModel).ExactMatchNavigation(device);
        }
    }
}
