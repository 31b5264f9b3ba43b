/*
 * View model for a screen where the user reorders the account's activities in Setup state and
 * renames the selected one. The constructor fills the list from GlobalState.Account with clones
 * sorted by ActivityOrder and selects the first. Renames go through DisplayLabel or the
 * text-changed handler into ValidateActivityName, whose error code picks a resource message and
 * drives IsOkButtonEnabled. SelectionChanged writes a valid label back to the previously selected
 * clone before moving the selection. HandleSaveClicked numbers the list by position into both the
 * clones and the account, then saves through ActivityStore, whose callback reports success and
 * navigates or ends the integration flow.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages; 
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class ActivitiesReorderingViewModel : ViewModel
    {
        /// <summary>
        /// Filled by Ninject property injection after construction, so it is not available inside
        /// the constructor; only HandleSaveClicked uses it.
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public ActivityStore ActivityStore { get; set; }

        [Ninject.Core.InjectAttribute]
        public DeviceSaveOrchestrator DeviceSaveOrchestrator { get; set; }

        private ObservableCollection<Activity> accountActivities;
        private Activity selectedActivity;
        /// <summary>
        /// Code of the last failed name check: -1 none, 0 duplicate activity name, 1 empty, 2
        /// starts with "0", 3 same as a device name. The DisplayLabel setter writes it and the
        /// IsOkButtonEnabled setter reads it.
        /// </summary>
        int errorFlag = -1;
        /// <summary>
        /// -1 means no selection yet.
        /// </summary>
        private int m_SelectedIndex = -1;
        private int m_DisableItemAtIndex = -1;
        private int m_RestrictDragDropAtIndex = -1;
        private string m_DisplayLabel;
        private bool m_IsOkButtonEnabled;
        /// <summary>
        /// When true, validation accepts a name that matches the selected activity itself, so
        /// re-showing its current name is not a duplicate.
        /// </summary>
        private bool isInteractionState;
        private string m_RemoteBackground = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/ravenswood_background_bw.png";

        public ActivitiesReorderingViewModel()
        {
            // The list stays empty if GlobalState.Account is null at construction.
            UpdateProperties();
        }

        public void UpdateProperties()
        {
            if (GlobalState.Account != null)
            {
                // Clearing first keeps repeated calls from adding the same activities twice.
                AccountActivities.Clear();
                GlobalState.Account.Activities.ToList().ForEach(activity =>
                {
                    if (activity.State.Equals(ActivityState.Setup))
                    {
                        // Clones keep renames and order changes local until HandleSaveClicked
                        // copies them back into the account.
                        AccountActivities.Add(Activity.Clone(activity));
                    }
                });
                // Sorting and the initial selection happen only while nothing is selected; later
                // calls rebuild the list in account order without sorting.
                if (AccountActivities.Count > 0 && SelectedActivity == null)
                {
                    // ToList takes a snapshot before the Clear below, so the deferred OrderBy
                    // still sees every item when it is enumerated.
                    var actTest = AccountActivities.ToList().OrderBy(activity => activity.ActivityOrder);
                    AccountActivities.Clear();

                    actTest.ToList().ForEach(act =>
                    {
                        AccountActivities.Add(act);
                    });

                    SelectedIndex = 0;
                    SelectedActivity = AccountActivities[SelectedIndex];
                    isInteractionState = true;
                    // Writes the backing field directly, skipping the setter's validation, so the
                    // event for DisplayLabel is raised by hand.
                    m_DisplayLabel = SelectedActivity.Name;
                    IsOkButtonEnabled = true;
                    RaisePropertyChanged("DisplayLabel");
                }
            }
        }

        public ObservableCollection<Activity> AccountActivities
        {
            get
            {
                // Created on first read so UpdateProperties can call Clear before any list has
                // been assigned.
                if (this.accountActivities == null)
                {
                    this.accountActivities = new ObservableCollection<Activity>();
                }

                return this.accountActivities;
            }

            set
            {
                this.accountActivities = value;
                this.RaisePropertyChanged("AccountActivities");
            }
        }

        public Activity SelectedActivity
        {
            get
            {
                return this.selectedActivity;
            }

            set
            {
                this.selectedActivity = value;
                this.RaisePropertyChanged("SelectedActivity");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.m_SelectedIndex;
            }

            set
            {
                this.m_SelectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        public int DisableItemAtIndex
        {
            get
            {
                return this.m_DisableItemAtIndex;
            }

            set
            {
                this.m_DisableItemAtIndex = value;
                this.RaisePropertyChanged("DisableItemAtIndex");
            }
        }

        public string DisplayLabel
        {
            get
            {
                return this.m_DisplayLabel;
            }

            set
            {
                // Validation runs only when the value changes; value is trimmed before checking,
                // so callers must pass a non-null string.
                if (this.m_DisplayLabel != value)
                {
                    this.m_DisplayLabel = value;
                    RaisePropertyChanged("DisplayLabel");
                    // errorFlag is set by the out parameter before the IsOkButtonEnabled setter
                    // reads it.
                    IsOkButtonEnabled = ValidateActivityName(value.Trim(), out errorFlag);
                }
            }
        }

        public bool IsOkButtonEnabled
        {
            get
            {
                return m_IsOkButtonEnabled;
            }
            set
            {
                // The setter acts only on a real change, so repeated failures with different codes
                // do not raise the event again.
                if (this.m_IsOkButtonEnabled != value)
                {
                    this.m_IsOkButtonEnabled = value;
                    if (value == false)
                    {
                        ValidationErrorMessage(errorFlag);
                    }
                    RaisePropertyChanged("IsOkButtonEnabled");
                }
            }
        }

        public bool IsInteractionState
        {
            get
            {
                return isInteractionState;
            }
            set
            {
                // No change notification is raised for this property.
                isInteractionState = value;
            }
        }

        public void SelectionChanged()
        {
            // Ignores out-of-range indexes, including the initial -1.
            if (SelectedIndex >= 0 && AccountActivities.Count > SelectedIndex)
            {
                // Commits the edited label to the previously selected clone only if it passed
                // validation. Example: "TV" selected, user types "Movies" (valid), selects index
                // 2: the TV clone becomes "Movies" and the label loads item 2's name.
                if (!string.IsNullOrEmpty(DisplayLabel) && IsOkButtonEnabled)
                {
                    SelectedActivity.Name = DisplayLabel;
                }
                SelectedActivity = AccountActivities[SelectedIndex];
                isInteractionState = true;
                // Setting the label revalidates the newly loaded name; with isInteractionState
                // true its own name is not treated as a duplicate.
                DisplayLabel = SelectedActivity.Name;
            }
        }

        /// <summary>
        /// Checks in order: duplicate in the list, empty, leading "0", same as a device name; the
        /// first failure sets the code. Comparisons are trimmed and case-insensitive, so " tv "
        /// matches "TV".
        /// </summary>
        private bool ValidateActivityName(string name, out int errorFlag)
        {
            if (IsInteractionState)
            {
                Activity row = AccountActivities.Where(act => act.Name.Trim().ToLower().Equals(name.Trim().ToLower())).FirstOrDefault();

                // A match on the selected activity's own Id is allowed.
                if (row != null && !row.Id.Equals(SelectedActivity.Id))
                {
                    errorFlag = 0;
                    return false;
                }
            }

            else if (AccountActivities.Where(act => act.Name.Trim().ToLower().Equals(name.Trim().ToLower())).Count() > 0)
            {
                // Outside interaction state any match, the selected activity included, counts as a
                // duplicate.
                errorFlag = 0;
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                errorFlag = 1;
                return false;
            }

            if (name.StartsWith("0"))
            {
                errorFlag = 2;
                return false;
            }


            // Reads GlobalState.Account.Devices, so the account must be loaded.
            if (GlobalState.Account.Devices.Where(rr => rr.Name.Trim().ToLower().Equals(name.Trim().ToLower())).Count() > 0)
            {
                errorFlag = 3;
                return false;
            }

            errorFlag = -1;
            return true;
        }

        public void ActivityNameTextBox_TextChanged(object sender, global::Calbelia.Harmony.Web.Library.Common.TextModifiedEventArgs e)
        {
            TextBox textControl = sender as TextBox;
            int errorFlag = -1;
            // Validates the raw text; trimming happens inside the comparisons.
            IsOkButtonEnabled = ValidateActivityName((sender as TextBox).Text, out errorFlag);
            if (IsOkButtonEnabled)
            {
                textControl.ClearValidationError();
            }
            else
            {
                textControl.SetValidation(ValidationErrorMessage(errorFlag));
                textControl.RaiseValidationError();
            }

            // Assigning the label validates again through the setter, this time on the trimmed
            // text.
            DisplayLabel = textControl.Text;
        }
        /// <summary>
        /// Maps an error code to its localized message; -1 or any other code yields an empty
        /// string.
        /// </summary>
        protected string ValidationErrorMessage(int errorFlag)
        {
            string name = string.Empty;
            if (errorFlag == 0)
            {
            name = global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.ActivityNameAlreadyExistErrorMess;
            }

            else if (errorFlag == 1)
            {
                name = global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.EmptyActivityNameErrorMess;
            }

            else if (errorFlag == 2)
            {
                name = global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.ActivityNameShouldNotStartWithZeroErrorMess;
            }
            else if (errorFlag == 3)
            {
            name = global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.ActivityNameShouldNotSameAsDeviceNameErrorMess;
            }            

            return name;
        }

        public int RestrictDragDropAtIndex
        {
            get
            {
                return this.m_RestrictDragDropAtIndex;
            }

            set
            {
                this.m_RestrictDragDropAtIndex = value;
                this.RaisePropertyChanged("RestrictDragDropAtIndex");
            }
        }

        public string RemoteBackground
        {
            get
            {
                return this.m_RemoteBackground;
            }

            set
            {
                this.m_RemoteBackground = value;
                this.RaisePropertyChanged("RemoteBackground");
            }
        }

        public string BackgroundScreenImagePath 
        {
            get
            {
                // Gives "../Assets/Images/bgHC.png" for the Home Control product and
                // "../Assets/Images/bg.png" otherwise.
                return string.Format("../Assets/Images/bg{0}.png", GlobalState.IsHomeControlProduct? "HC" : string.Empty);
            }
        }   

        public void HandleCancelAction()
        {            
            // In the Flask integration flow the operation is ended instead of navigating away.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            this.Navigate("cancel");
        }

        /// <summary>
        /// Completion callback passed to SaveActivitiesReordering; a failed or cancelled save is
        /// rethrown as an exception.
        /// </summary>
        private void ActivitiesSaveCompleted(ResponseData responseData)
        {
            if (responseData.Error == null && !responseData.Cancelled)
            {
                UIStateHelper.HideBusy();
                Account.SetAccountSyncRequired(true, false);
                // Tells subscribers the reordered list was saved.
                global::Calbelia.Harmony.Web.Library.Common.Messenger.Publish(new ActivitiesReorderedListUpdatedMessage()
                {
                    ActivitiesReorderingSave = "Success"
                });

                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    FlaskIntegrationHelper.TerminateOperation();
                    return;
                }
                this.Navigate("ok");
            }
            else
            {
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }
                else if (responseData.Cancelled)
                {
                    throw new Exception("Saving of Activity was cancelled");
                }
            }
        }

        public void HandleSaveClicked()
        {
            // Reselecting the current index commits a pending valid label to the selected clone
            // before numbering.
            if (!string.IsNullOrEmpty(DisplayLabel))
            {
                SelectionChanged();
            }
            // Order is the 0-based list position: three activities get 0, 1 and 2.
            short activityCount = 0;
            AccountActivities.ToList().ForEach((activity) =>
            {
                activity.ActivityOrder = activityCount;
                // Each clone's ActivityId must exist in the account's activities, or
                // FirstOrDefault returns null here.
                GlobalState.Account.Activities.FirstOrDefault(act => act.ActivityId.Equals(activity.ActivityId)).ActivityOrder = activityCount;
                GlobalState.Account.Activities.FirstOrDefault(act => act.ActivityId.Equals(activity.ActivityId)).Name = activity.Name;
                activityCount++;
            });

            // The busy indicator shown next is hidden by the success branch of the callback.
            this.ActivityStore.SaveActivitiesReordering(this.AccountActivities, this.ActivitiesSaveCompleted);
            UIStateHelper.ShowBusy();
        }

        public string HelpID
        {
            get
            {
                // Harmony 800 and Harmony One remotes get a separate help id.
                if (GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
                {
                    return global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.RavenswoodHelpId;
                }
                return global::Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityReorderingView.HelpId;
            }
        }
    }
}
