/*
 * Turns the outcome strings raised by the confirm-IR user control's view model into global-state
 * writes and navigation. Activate attaches the outcome handler while the view is active and
 * detaches it when it is not. Most outcomes only set a flow-path or flag value and then navigate.
 * LastChanceMatch either goes to the inputs page or saves or updates the device through the
 * messenger, then moves to the thank-you page when the callback fires. The cancel and skip dialogs
 * call back into the user control's view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteWarningPopup;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class ConfirmIrView : View
    {
        #region Constructors

        public ConfirmIrView()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// Subscribing on activate and unsubscribing on deactivate keeps the handler attached only
        /// once. Removing through a new delegate works because delegate equality compares target
        /// and method. The user control's ViewModel must implement IGuidableOperation, or the cast
        /// gives null and the call throws.
        /// </summary>
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            if (activate)
            {
                ((confirmIRUserControl.ViewModel) as IGuidableOperation).OperationComplete += new EventHandler<EventArgs<string>>(ConfirmIrView_OperationComplete);                
            }
            else
            {
                ((confirmIRUserControl.ViewModel) as IGuidableOperation).OperationComplete -= new EventHandler<EventArgs<string>>(ConfirmIrView_OperationComplete);              
            }
                     
        }

        /// <summary>
        /// Builds new instances of the cancel-confirmation control and the confirm-IR user control
        /// and assigns them to the members that the handlers below read.
        /// </summary>
        protected void InitializeProgrammaticComponents()
        {
            CancelConfirmControl = new CancelConfirmationControl();
            confirmIRUserControl = new ConfirmIrUserControl();
        }

        protected void ConfirmIrView_OperationComplete(object sender, EventArgs<string> e)
        {
            // Matching is exact and case-sensitive, and a value with no case does nothing.
            switch (e.Value)
            {
                // The user control model is de-initialized before the previous-view marker is set
                // and the view navigates back.
                case "Back":
                    ((ConfirmIrUserControlModel)confirmIRUserControl.ViewModel).DeInitialize();
                    this.ViewModel.SetStateValue<string>(StateType.GlobalState, "temp/previousview", "addprivatedevice");
                    Navigate("back");
                    break;
                case "SkipWarning":
                    SkipAlertControl.OpenConfirmationDialog();
                    break;
               case "Abort":
                    
                    // The next step depends on the account's device count: with 0 devices the flow
                    // goes to "cancelmodelsearch", and with 1 or more it goes to
                    // "canceladddevice".
                    if (GlobalState.Account.Devices.Count == 0)
                        Navigate("cancelmodelsearch");
                    else
                        Navigate("canceladddevice");
                    
                    break;
               case "Next":
               // NextScart gets exactly the same handling as Next.
               case "NextScart":
                    
                    // The flow path is set to Private_confirm only outside the change-language
                    // flow, which keeps whatever path it already had.
                    if (!GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                        this.ViewModel.State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.Private_confirm);

                    GlobalState.SetValue("/martiniWeb/confirmIRFlow", true);
                    // "next" is passed to the navigation controller to resolve, rather than used
                    // as a fixed target like the other cases.
                    Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "next"));
                    break;
                case "Failed":
                    Navigate("failed");
                    break;
                // Unlike "Failed", which navigates straight away, this case first records
                // Private_fail and then lets the controller resolve "failed".
                case "NoLanguageMatch":
                    this.ViewModel.State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.Private_fail);
                    Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "failed"));
                    break;
                case "BestGuessFailed":
                    Navigate("nomatch");
                    break;
                case "LastChanceMatch":
                    // The flag key must match exactly as written here for the
                    // incorrect-model-number branch to be taken.
                    if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                    {
                        // If it's the incorrect model number flow, we need to finish the flow here
                        GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote", true);
                        Navigate("guided_thankyou");
                    }
                    else
                    {
					    // Private_noconfirm is recorded before the helper runs, so the save or
					    // update request it publishes carries this flow path in the state.
					    this.ViewModel.State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.Private_noconfirm);
                    
					    ResolveLastChanceMatchNavigation();
				    }
                    break;
            }
            
        }

        /// <summary>
        /// Wraps the navigation of the last chance match
        /// </summary>
        private void ResolveLastChanceMatchNavigation()
        {
            //sometimes inputs slide does not have input done in teach IR flow in this flow it takes you to the input page.
            var addDevice = GlobalState.GetValue<Device>("/temp/addDevice");
            // The device is read from /temp/addDevice and must not be null. If its type has
            // inputs, the flow goes to the inputs page without saving.
            if(CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(addDevice.DeviceType))
            {
                Navigate("inputsnext");
            }
            else
            {
                // The busy indicator stays visible until SaveCompleted hides it, so both requests
                // must invoke their callback.
                UIStateHelper.ShowBusy();
                // A positive DeviceId means an existing device: for example, 42 sends an update
                // request, while 0 or a negative value sends a save request.
                if (addDevice.DeviceId > 0)
                {
                    //This means the device has been edited 
                    GlobalState.SetValue("/temp/selectedDevice", addDevice);
                    // The device is copied to /temp/selectedDevice before the update is published,
                    // and UpdateAction is set to "Input".
                    Messenger.Publish<UpdateDeviceRequestMessage>(
                            new UpdateDeviceRequestMessage()
                            {
                                CallBack = SaveCompleted,
                                State = ViewModel.State,
                                UpdateAction = "Input"
                            });                
                }
                else
                {  //new device
                    Messenger.Publish<SaveDeviceRequestMessage>(
                                                 new SaveDeviceRequestMessage()
                                                 {
                                                     CallBack = SaveCompleted,
                                                     State = ViewModel.State
                                                 });
                }
            }
           
        }

        /// <summary>
        /// The result string is ignored, so every completion hides the busy indicator and goes to
        /// "thankyou".
        /// </summary>
        private void SaveCompleted(string result)
        {
            UIStateHelper.HideBusy();
            Navigate("thankyou");
           
        }
        
        /// <summary>
        /// Clears the change-language flag, if it is set, before the user control model cancels the
        /// confirmation.
        /// </summary>
        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            //for change language flow
            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                GlobalState.SetValue("/martiniWeb/changeIRLangFlow", false);

            ((ConfirmIrUserControlModel)confirmIRUserControl.ViewModel).CancelConfirmIr();
        }

        /// <summary>
        /// Dismissing the cancel dialog keeps the user on this view with nothing changed.
        /// </summary>
        protected void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
        }

        private void SkipAlertControl_CancelConfirmed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In the incorrect-language flow, the skipped flag is set before
        /// CancelIncorrectLanguageFix runs. Otherwise the model's LastChance runs.
        /// </summary>
        private void SkipAlertControl_CancelAborted(object sender, EventArgs e)
        {
            // If user chose to move forward despite the warning message shown when skipping
            // teaching out the commands
            if(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
            {
                // If it's the incorrect language flow, we need to do additional work
                GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped", true);
                ((ConfirmIrUserControlModel)confirmIRUserControl.ViewModel).CancelIncorrectLanguageFix();
            }
            else
                ((ConfirmIrUserControlModel)confirmIRUserControl.ViewModel).LastChance();
        }

        /// <summary>
        /// The Ok, Yes and No buttons only close the alert; none of them changes state.
        /// </summary>
        private void AlertPopupContent_OnOk(object sender, EventArgs e)
        {
            AlertPopupControl.CloseDialog();
        }
        private void AlertPopupContent_OnYes(object sender, EventArgs e)
        {
            AlertPopupControl.CloseDialog();
        }
        private void AlertPopupContent_OnNo(object sender, EventArgs e)
        {
            AlertPopupControl.CloseDialog();
        }

        /// <summary>
        /// This only opens the dialog; the actual cancelling happens in
        /// CancelConfirmControl_CancelConfirmed.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        #endregion

    }
}
