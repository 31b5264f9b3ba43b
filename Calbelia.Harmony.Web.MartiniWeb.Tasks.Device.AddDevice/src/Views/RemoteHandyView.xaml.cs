/*
 * Code-behind for a guided-flow step that hosts a remote-selection user control and turns the
 * string outcomes that control reports into navigation or dialog actions. The constructor gives
 * the page view model a reference to the control's view model so both work with the same instance.
 * Activate attaches the outcome handler while the view is active and detaches it when it is not.
 * Button clicks are forwarded either to the control's view model or to the page view model, and
 * the resulting outcome comes back through OperationComplete.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class RemoteHandyView : View
    {
        public RemoteHandyView()
        {
            // The control must exist before its view model can be read, so this runs after
            // InitializeComponent; the as-cast yields null if the control's view model is of
            // another type.
            InitializeComponent();
            ((RemoteHandyViewModel)base.ViewModel).GuidedFlowRemoteHandyUserControlModel = this.RemoteHandyControl.ViewModel as Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels.GuidedFlowRemoteHandyUserControlModel;
        }


        public override void Activate(bool activate)
        {
            base.Activate(activate);
            // Subscription must stay paired with deactivation: activating twice in a row would
            // attach the handler twice, so each outcome would be handled twice.
            if (activate)
            {
                ((Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels.GuidedFlowRemoteHandyUserControlModel)this.RemoteHandyControl.ViewModel).OperationComplete += new EventHandler<Calbelia.Harmony.Web.Library.Common.EventArgs<string>>(RemoteHandyView_OperationComplete);
            }
            else
            {
                ((Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels.GuidedFlowRemoteHandyUserControlModel)this.RemoteHandyControl.ViewModel).OperationComplete -= new EventHandler<Calbelia.Harmony.Web.Library.Common.EventArgs<string>>(RemoteHandyView_OperationComplete);
            }
        }

        public void InitializeProgrammaticComponents()
        {
            // The Cancel outcome and the Cancel button both open their dialog through this
            // control.
            this.CancelConfirmControl = new Calbelia.Harmony.Web.Library.Core.Controls.CancelConfirmationControl();
        }
        protected void RemoteHandyView_OperationComplete(object sender , Calbelia.Harmony.Web.Library.Common.EventArgs<string> e)
        {
            // There is no default branch, so any outcome string not listed here is ignored.
            switch (e.Value)
            {
                case "Cancel":
                    this.CancelConfirmControl.OpenConfirmationDialog();
                    break;
                case "Yes":
                    // The Yes, YesForMultiCode and Next outcomes record the previous view before
                    // navigating, while the other navigation outcomes do not.
                    this.SetStateForNavigation();
                    base.Navigate("confirmTeach");
                    break;
                case "YesForMultiCode":
                    this.SetStateForNavigation();
                    base.Navigate("confirmMultiCodeLanguage"); 
                    break;
                case "Next":
                    this.SetStateForNavigation();
                    // Unlike the other cases, the target here is not a fixed name; the navigation
                    // controller resolves it from the view model and the "next" key.
                    base.Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "next"));
                    break;
                case "AllDevicesAdded":
                    base.Navigate("deviceadded");
                    break;
                case "Alert":
                    base.Navigate("nodeviceadded");
                    break;
                case "Back":
                    ((RemoteHandyViewModel)base.ViewModel).NavigateBack();
                    break;
                case "LastChanceMatch":
                    base.Navigate("inputsnext");
                    break;
                case "Thankyou":
                    base.Navigate("thankyounext");
                    break;
                case "NoRemote":
                    base.Navigate("noRemotenext");
                    break;
            }
        }
        void SetStateForNavigation()
        {
            // Stores the fixed value "addprivatedevice" under the global key "temp/previousview".
            Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.SetValue<String>("temp/previousview", "addprivatedevice");
        }
        protected void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ((Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels.GuidedFlowRemoteHandyUserControlModel)this.RemoteHandyControl.ViewModel).Next();
        }
        protected void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            ((RemoteHandyViewModel)base.ViewModel).HandlePreviousClick();
        }
        protected void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.CancelConfirmControl.OpenConfirmationDialog();
        }
    }
}
