/*
 * Code-behind for an add-device step that embeds a device metadata user control and turns the
 * string results it reports into navigation. On Loaded, the nested control's view model is handed
 * to the page's DeviceMetaDataViewModel as ControlModel. While the view is active, it listens to
 * that control's OperationComplete event and routes each result key either to a navigation target
 * or back to the view model. Cancel first opens a confirmation dialog and navigates to cancel only
 * once the user confirms.
 */
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using System;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DeviceMetaDataView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceMetaDataView"/> class.
        /// </summary>
        public DeviceMetaDataView()
        {
            InitializeComponent();
            
            Loaded += DeviceMetaDataView_Loaded;
        }

        /// <summary>
        /// Runs on every Loaded event. A ViewModel of another type makes the as cast null, and the
        /// assignment then throws.
        /// </summary>
        void DeviceMetaDataView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as DeviceMetaDataViewModel).ControlModel = this.deviceMetaDataUserControl.ViewModel as IGuidableViewModel;
        }

        /// <summary>
        /// Activates the specified activate.
        /// </summary>
        /// <param name="activate">if set to <c>true</c> [activate].</param>
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            // The handler is attached on activation and detached on deactivation, so metadata
            // results are handled only while this step is showing. Each true call adds one more
            // handler, so activations must alternate with deactivations or a single result would
            // navigate twice.
            if (activate)
            {
                (this.deviceMetaDataUserControl.ViewModel as IGuidableOperation).OperationComplete +=
                   this.GuidedControl_OperationComplete;
               
            }
            else
            {
                
                (this.deviceMetaDataUserControl.ViewModel as IGuidableOperation).OperationComplete -=
                       this.GuidedControl_OperationComplete;
            }
        }

        /// <summary>
        /// Handles the OperationComplete event of the GuidedControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs{String}"/> instance containing the event data.</param>
        protected void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            // Unrecognised keys fall through and nothing happens. "back" is passed to the view
            // model instead of navigating directly. "CloseMatch" and "Thankyou" map to the
            // "inputsnext" and "thankyounext" targets.
            switch (e.Value)
            {
                case "back":
                    (this.ViewModel as DeviceMetaDataViewModel).HandlePreviousClick();
                    break;
                case "next":
                    Navigate("next");
                    break;
                case "CloseMatch":
                    Navigate("inputsnext");
                    break;
                case "Thankyou":
                    Navigate("thankyounext");
                    break;

            }
        }
        /// <summary>
        /// Creates the confirmation control that CancelButton_Click opens, so this must run before
        /// that click.
        /// </summary>
        public void InitializeProgrammaticComponents()
        {
            this.CancelConfirmControl = new CancelConfirmationControl();
        }
        protected void PreviousButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Navigate("back");
            
        }

        protected void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // Only a confirmed cancel navigates. The aborted handler below does nothing, so the
            // user stays on the step.
            Navigate("cancel");
        }

        protected void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
        }

    }
}
