/*
 * The dashboard's settings panel turns clicks, a slider and links into calls on the
 * SettingsControlViewModel held in ViewModel. Most handlers only forward to that view model, which
 * decides what each page shows and what is saved. A few steps stay in this class: a busy indicator
 * before the repair and rename navigations, opening and closing the delete-remote popup, snapping
 * the glow-time slider to steps of five, and a named navigation request sent over the messenger
 * for troubleshooting. Activation and deactivation do nothing here.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    /// <summary>
    /// The Settings User Interface
    /// </summary>
    public partial class SettingsControl : StatefulUserControl, System.ComponentModel.INotifyPropertyChanged, IDashBoardControl
    {
        /// <summary>
        /// Creates the panel from its markup, which also creates the named elements the handlers
        /// use, such as RemoteGlowTime, DeleteRemotePopupControl and hiddenAppLearnMore.
        /// </summary>
        public SettingsControl()
            : base()
        {
            InitializeComponent();
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only through RaisePropertyChanged, which passes the changed property's name to
        /// subscribers.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the handler to a local first means a subscriber leaving between the null check
        /// and the call cannot cause a null reference.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

               /// <summary>
               /// The dashboard interface requires Activate and Deactivate; both are empty, so
               /// activation neither loads nor releases anything in this control.
               /// </summary>
               public void Activate(IState state)
        {
        }

        public void Deactivate()
        {
        }

        #region Event Handlers
        /// <summary>
        /// Each handler casts ViewModel directly, so it must be a SettingsControlViewModel or the
        /// click throws.
        /// </summary>
        private void RepairYourHarmonyLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The busy indicator goes up before navigation starts, so the wait is visible while
            // the next view loads.
            UIStateHelper.ShowBusy();
            ((SettingsControlViewModel)this.ViewModel).NavigateRepair();
        }

        private void UpdateTVServiceProviderHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Follows the same order as the repair link: the busy indicator first, then the view
        /// model's rename navigation.
        /// </summary>
        private void RenameYourHarmonyLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIStateHelper.ShowBusy();
            ((SettingsControlViewModel)this.ViewModel).NavigateRename();
        }

        /// <summary>
        /// This entry leads to the same NavigateRename call as the rename button, so both start the
        /// same rename flow with the busy indicator already showing.
        /// </summary>
        private void RenameHubNameForGL_Click(object sender, RoutedEventArgs e)
        {
            UIStateHelper.ShowBusy();
            ((SettingsControlViewModel)this.ViewModel).NavigateRename();
        }

		/// <summary>
		/// More and Back only flip this flag; the view model decides which settings page shows.
		/// </summary>
		private void MoreLink_Click(object sender, RoutedEventArgs e)
        {
			((SettingsControlViewModel)this.ViewModel).IsAdvancedSettings = true;
        }

        private void BackLink_Click(object sender, RoutedEventArgs e)
        {
			((SettingsControlViewModel)this.ViewModel).IsAdvancedSettings = false;
        }
       
        /// <summary>
        /// Opens the contact-us page through LinkLauncher with the same argument as the activity
        /// panel's help link.
        /// </summary>
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchContactUsPage(true);

        }

        /// <summary>
        /// Unlike repair and rename, this handler shows no busy indicator before calling the view
        /// model.
        /// </summary>
        private void ReplaceYourPimentoLinkButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).ReplaceHub();
        }

        /// <summary>
        /// This handler never touches ViewModel, so it keeps working whatever type the view model
        /// has.
        /// </summary>
        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));

        }
        private void PairYourRemoteLinkButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).PairHub();
        }

        #endregion


        /// <summary>
        /// The product type picks the action: home control products run the view model's download
        /// action, and others launch the help link, passing on the original sender and event
        /// arguments.
        /// </summary>
        private void LinkTextBlock_LinkClick(object sender, RoutedEventArgs e)
        {
			if (GlobalState.IsHomeControlProduct)
            {
                ((SettingsControlViewModel)this.ViewModel).DownloadHarmonyAppClick();
            }
            else
            {
                // The null check lets the click do nothing when this element is absent.
                if (hiddenAppLearnMore != null)
                    hiddenAppLearnMore.LaunchHelpLink(sender, e);               
            }
        }

        private void CustomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider snaps to steps of five. For 13, 13/5 is 2.6; truncated that gives 10,
            // which differs from 13, so it rounds to 3 and becomes 15. The snapped value passes
            // this check when it raises the event again, so the handler does not loop.
            if (e.NewValue != ((int)(e.NewValue/5 ) *5)){
                // Math.Round rounds halves to even: 12.5 becomes 10, while 17.5 becomes 20.
                RemoteGlowTime.Value = Math.Round(e.NewValue / 5) *5;
            }
            else
            {
                // the snapped value is the remote's glow time that the settings save
                ((SettingsControlViewModel)this.ViewModel).RemoteGlowTime = (int)e.NewValue;
            }
        }

        /// <summary>
        /// More and back here go through view model methods, not through the IsAdvancedSettings
        /// flag that MoreLink and BackLink set.
        /// </summary>
        private void MoreSettingsLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).MoreSettingsClick();
        }

        private void OtherSettingsBackLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).BackLinkClick();
        }

        private void RemoteLanguageLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).PopupLanguagePicker();
        }

        private void TimeZoneLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleTimeZonePicker();
        }

        private void FirmwareUpdateLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).FirmwareUpdateClick();
        }

        private void BackgroundImageLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).ChangeBackgroundImageClick();
        }

        private void RemoteAndHubAssignmentsLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).RemoteandHubAssignmentsClick();
        }

        private void ReplaceSmartRemoteAddOnLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleReplaceSmartRemoteAddOnClick();
        }

        /// <summary>
        /// This link only opens a confirmation popup; nothing is removed until DeleteRemoteButton
        /// is clicked.
        /// </summary>
        private void RemoveRemoteLink_Click(object sender, RoutedEventArgs e)
        {
            DeleteRemotePopupControl.OpenDialog();
        }

        private void DeleteRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup is closed before the view model is asked to delete, so it is already gone
            // whatever the delete does next.
            DeleteRemotePopupControl.CloseDialog();
            ((SettingsControlViewModel)this.ViewModel).HandleDeleteRemoteClick();
        }

        /// <summary>
        /// Cancelling only closes the popup; the view model is not called, so nothing is removed.
        /// </summary>
        private void CancelDeleteRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteRemotePopupControl.CloseDialog();
        }

        private void RemoveSmartControlLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).RemoveSmartControlLinkClickAction();
        }

        /// <summary>
        /// This confirm and cancel pair differs from the delete popup above: opening and closing
        /// the dialog are left to the view model, not done here.
        /// </summary>
        private void RemoveRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleRemoveRemoteClick();
        }

        private void RemoveRemoteCancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleRemoveRemoteCancelClick();
        }

        /// <summary>
        /// Confirming a firmware update is left to the view model, which decides what runs next.
        /// </summary>
        private void FirmwareUpdateOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleFirmwareUpdateClick();
        }

        /// <summary>
        /// Forwards the sync request; this control keeps no firmware or sync state of its own.
        /// </summary>
        private void SyncFromFirmwareUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleSyncFromFirmwareUpdateClick();
        }

        /// <summary>
        /// The remote settings page opens through the view model; save, restore and cancel below
        /// apply to that page.
        /// </summary>
        private void RemoteSettingsLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleShowRemoteSettings();
        }

        /// <summary>
        /// This control holds no copy of the remote settings; the view model decides what save,
        /// restore and cancel do with them.
        /// </summary>
        private void SaveRemoteSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleSaveRemoteSettingsClick();
        }

        private void RestoreRemoteSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleRestoreRemoteSettingsClick();
        }

        private void CancelRemoteSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleCancelRemoteSettingsClick();
        }

        /// <summary>
        /// The remote assistant page uses the same show, save and cancel pattern as the remote
        /// settings page.
        /// </summary>
        private void RemoteAssistantLink_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleShowRemoteAssistant();
        }

        private void SaveRemoteAssistantButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleSaveRemoteAssistantClick();
        }

        /// <summary>
        /// Cancelling is forwarded like saving; this class changes no state for either.
        /// </summary>
        private void CancelRemoteAssistantButton_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsControlViewModel)this.ViewModel).HandleCancelRemoteAssistantClick();
        }
    }
}
