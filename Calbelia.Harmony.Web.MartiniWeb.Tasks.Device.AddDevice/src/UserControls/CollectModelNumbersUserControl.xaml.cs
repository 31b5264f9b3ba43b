/*
 * Hosts the MemberWebAssist popup for a guided step, switching its content between an
 * authentication view and a devices-and-activities summary or info view. The constructor wires the
 * authentication view model so the popup cannot be closed while an import runs, and clears the
 * email, password and status whenever the popup closes. Messenger messages drive the popup:
 * OpenPopupBasedOnCapability opens it. EditSummary loads the summary or info content. ClosePopup
 * either restores the authentication view or marks the step done and advances the flow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class CollectModelNumbersUserControl : GuidedContentUserControl
    {

        public CollectModelNumbersUserControl()
        {
            InitializeComponent();

            AuthentificationMemberWebDevicesViewModel authViewModel = AuthentificationMemberWebDevicesView.ViewModel as AuthentificationMemberWebDevicesViewModel;
            if (authViewModel != null)
            {
                // Clearing Status at import start lets the completion callback tell whether the
                // import set a status of its own.
                authViewModel.OnImportStarted = () =>
                    {
                        MemberWebAssist.AllowClose = false;
                        authViewModel.Status = "";
                    };
                authViewModel.OnImportCompleted = () =>
                {
                    // Closing is re-enabled only when the import left a non-empty Status;
                    // otherwise the popup stays locked.
                    if (authViewModel.Status != String.Empty) 
                    {
                        MemberWebAssist.AllowClose = true;
                    }
                };

                // Resetting the credentials and status on close means the next opening of the
                // popup starts with empty fields.
                MemberWebAssist.Closed += (obj, e) =>
                    {
                        authViewModel.Password = "";
                        authViewModel.Email = "";
                        authViewModel.Status = "";
                    };
            }

            Messenger.Unsubscribe<OpenPopupBasedOnCapability>(OpenDialog);
            Messenger.Subscribe<OpenPopupBasedOnCapability>(OpenDialog);
            // EditSummary and ClosePopup are always unsubscribed but only re-subscribed when the
            // product lacks SupportedCapability.None, so otherwise this instance ignores both
            // messages.
            Messenger.Unsubscribe<EditSummary>(HandleOpenSummary);
            Messenger.Unsubscribe<ClosePopup>(HandleClosePopup);
            if (!GlobalState.Product.HasCapability(SupportedCapability.None))
            {
                Messenger.Subscribe<EditSummary>(HandleOpenSummary);
                Messenger.Subscribe<ClosePopup>(HandleClosePopup);
            }

            
        }

        public void HandleClosePopup(ClosePopup obj)
        {
            if (!GlobalState.Product.HasCapability(SupportedCapability.None))
            {
                // Info-only close puts back the 481-wide authentication view, keeps it locked, and
                // hides the popup if it is visible.
                if (obj.CloseOnlyInfoMode)
                {
                    MemberWebAssist.Width = 481;
                    MemberWebAssist.Content = new AuthentificationMemberWebDevicesView();
                    MemberWebAssist.AllowClose = false;
                    CloseDiscrepancyPopup();
                }
                else
                {
                    // The completion flag is written to global state before the popup closes and
                    // the guided flow moves to its next step.
                    ViewModel.SetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
                    CloseDiscrepancyPopup();
                    (ViewModel as CollectModelNumbersUserControlModel).Next();
                }
            }
        }

        /// <summary>
        /// Widens the popup to 700 and shows Info when present, falling back to Sum; each Info call
        /// adds 150 to the current height, so two calls starting at 400 give 550 then 700.
        /// </summary>
        public void HandleOpenSummary(EditSummary obj)
        {
            if (!GlobalState.Product.HasCapability(SupportedCapability.None))
            {
                MemberWebPopup memberWebAssit = this.FindName("MemberWebAssist") as MemberWebPopup;
                memberWebAssit.HeaderText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TitleDevicesAndActivities;
                double width = 700;
                memberWebAssit.Width = width;

                try
                {
                    if (obj.Info != null)
                    {
                        memberWebAssit.Height = memberWebAssit.Height + 150;
                        memberWebAssit.Content = obj.Info;
                    }
                    else
                    {
                        memberWebAssit.Content = obj.Sum;
                    }
                }
                catch { }

                memberWebAssit.OpenDialog();
                // Closing is disabled only after the dialog opens; ClosePopup is the route out of
                // this state.
                memberWebAssit.AllowClose = false;
            }
        }

        public void OpenDialog(OpenPopupBasedOnCapability obj)
        {
            MemberWebPopup popup = this.FindName("MemberWebAssist") as MemberWebPopup;
            if (popup != null)
                popup.OpenDialog();
        }

        /// <summary>
        /// Button handler variant; it uses the generated MemberWebAssist field and does not use the
        /// FindName result.
        /// </summary>
        private void OpenDialog(object sender, RoutedEventArgs e)
        {
            var popup = this.FindName("MemberWebAssist");
            if (MemberWebAssist != null)
            {
                MemberWebAssist.OpenDialog();
            }
        }

        public void CloseDiscrepancyPopup()
        {
            var popup = this.FindName("MemberWebAssist") as MemberWebPopup;
            // Closing is skipped when the popup is missing or not visible.
            if (popup != null && popup.Visibility == System.Windows.Visibility.Visible)
                popup.CloseDialog();
        }

        /// <summary>
        /// Resets size and content to the authentication view without changing AllowClose, unlike
        /// the info-only branch of HandleClosePopup.
        /// </summary>
        public void InitializePopup()
        {
            MemberWebAssist.Width = 481;
            MemberWebAssist.Content = new AuthentificationMemberWebDevicesView();
        }
    }
}
