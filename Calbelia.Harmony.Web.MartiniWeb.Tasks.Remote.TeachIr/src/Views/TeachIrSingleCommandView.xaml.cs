/*
 * Hosts the single-command teaching control and turns its guided-flow results into navigation. The
 * constructor gives the page's view model a reference to the control's view model and defers event
 * registration until the control has loaded. GuidedControl_OperationComplete routes "Cancel",
 * "Next" and other keys, using the previous view name from GlobalState to choose a destination.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
        
    public partial class TeachIrSingleCommandView : View 
    {
        public TeachIrSingleCommandView() 
        {
            this.InitializeComponent();
            this.Loaded += TeachIrSingleCommandView_Loaded;
            ((ViewModels.TeachIrSingleCommandViewModel)this.ViewModel).TeachIrSingleCommandUserControlModel = this.teachMissingCommandUserControl.ViewModel as UserControls.ViewModels.TeachIrSingleCommandUserControlModel;
            var lastViewName = GlobalState.GetValue<string>("temp/previousview");

            // Arriving from "collectinputs" clears the guided control's style.
            if (!string.IsNullOrEmpty(lastViewName) && lastViewName.Equals("collectinputs"))
            { 
                GuidedControl.Style = null;
            }
            // RegEvents waits for the inner control's Loaded event, so the control is fully built
            // before its events are wired.
            this.teachMissingCommandUserControl.Loaded += teachMissingCommandUserControl_Loaded;
        }

        void teachMissingCommandUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((ViewModels.TeachIrSingleCommandViewModel)this.ViewModel).RegEvents();
        }

        void TeachIrSingleCommandView_Loaded(object sender, RoutedEventArgs e)
        {
            // Going back is blocked in this step by disabling the Previous button once the page
            // loads.
            this.GuidedControl.PreviousButtonState = GuidedFlowCommandState.Disabled;
        }

        private void GuidedControl_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            var lastViewName = GlobalState.GetValue<string>("temp/previousview");

            switch (e.Value) {
                // The disconnect subscription is made before anything is published, so a
                // disconnect reply arriving during the publish is still handled.
                case "Cancel":
                    Library.Common.Messenger.Subscribe<Library.Common.GlobalMessages.RemoteDisconnectedTeachIrMessage>(DisconnectedTeachIrCompleted);                    
                    GlobalState.SetValue<bool>("teachircancelfromh200andh300", false);
                    //Added because there is delay in where the instruction is being sent by version request.
                    if (GlobalState.IsReturningUserFlow) { 
                        (this.ViewModel as ViewModels.TeachIrSingleCommandViewModel).PublishMessanger("cancel");
                    }
                    // The flag is cleared just before the publish, so navigation to "cancel"
                    // happens here only if it is still false afterwards.
                    if (GlobalState.GetValue<bool>("teachircancelfromh200andh300") == false) { 
                        GlobalState.SetValue<bool>("teachircancelfromh200andh300", false);
                        Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "cancel"));
                    }
                    break;
                case "Next":
                    // The previous view decides the target: "confirmpowercommands" resolves the
                    // "nextconfirmpower" key, "teachcommandview" navigates by the raw "next" key,
                    // and anything else resolves "next" through the navigation controller.
                    if (!string.IsNullOrEmpty(lastViewName) && lastViewName.Equals("confirmpowercommands"))
                    {
                        Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "nextconfirmpower"));
                    }  
                    else if (!string.IsNullOrEmpty(lastViewName) && lastViewName.Equals("teachcommandview"))
                    { 
                        Navigate("next");
                    }
                    else
                    {
                        Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "next"));
                    }
                    break;
                default:
                    // Any other operation value is used as the navigation key itself.
                    Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, e.Value));
                    break;

            }
        }

        /// <summary>
        /// Hides the busy indicator and returns to the cancel target, then unsubscribes, so each
        /// subscription made on "Cancel" handles one disconnect message.
        /// </summary>
        public void DisconnectedTeachIrCompleted(Library.Common.GlobalMessages.RemoteDisconnectedTeachIrMessage message)
        {
            UIStateHelper.HideBusy();
            this.Navigate("cancel");
            Library.Common.Messenger.Unsubscribe<Library.Common.GlobalMessages.RemoteDisconnectedTeachIrMessage>(DisconnectedTeachIrCompleted);          
        }
    }
}
