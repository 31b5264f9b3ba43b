/*
 * Wraps the delete-device confirmation popup. OpenDialog refreshes the view model's confirmation
 * properties, publishes a request that disables the sync button, hooks the popup's Closed event
 * and opens it. Delete closes the popup and then asks the model to remove the device and its
 * activities. Cancel only closes the popup. On close, the handler unhooks itself and publishes the
 * matching enable request, so each opening disables and re-enables sync once.
 */
using System;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    /// <summary>
    /// Implements Popup control for the delete device confirmation.
    /// </summary>
    public partial class RemoveDevicePopupUserControl : StatefulUserControl
    {
        #region Constructors

        public RemoveDevicePopupUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Members

        public void OpenDialog()
        {
            ViewModelObject.RefreshDeleteConfirmationProperties();
            //Raise an event to change sync button state to disable
            Messenger.Publish(new ChangeSyncButtonStateRequest(){ IsEnabled = false });

            // The reference is kept so the Closed handler can unsubscribe. Subscribing on each
            // open and unsubscribing on each close keeps handlers from stacking across repeated
            // openings.
            popupConfirmationControl = this.DeleteConfirmationPopupControl;
            popupConfirmationControl.Closed += popupControl_Closed;
            popupConfirmationControl.OpenDialog();
        }

        public RemoveDevicePopupUserControlModel ViewModelObject
        {
            get { return this.ViewModel as RemoveDevicePopupUserControlModel; }
        }

        #endregion
        
        #region Private Members

        private void DeleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteConfirmationPopupControl.CloseDialog();
            // The popup is closed before the model call, so the delete runs with the dialog
            // already dismissed.
            ViewModelObject.HandleDeleteDeviceAndActivitiesClick();
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteConfirmationPopupControl.CloseDialog();
        }

        private void popupControl_Closed(object sender, EventArgs e)
        {
            // The reference is set only in OpenDialog, so the check covers a Closed event raised
            // before any open.
            if (popupConfirmationControl != null)
            {
                popupConfirmationControl.Closed -= popupControl_Closed;
            }

            //publish event to change sync button state back to enabled
            Messenger.Publish(new ChangeSyncButtonStateRequest() { IsEnabled = true });
        }

        #endregion

        #region Private Variables

        PopupConfirmationControl popupConfirmationControl;

        #endregion
    }
}
