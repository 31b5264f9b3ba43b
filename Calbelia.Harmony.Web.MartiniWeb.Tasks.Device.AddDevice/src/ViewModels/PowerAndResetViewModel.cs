/*
 * Drives the add-device step that asks whether the device comes back on the same input after
 * power-on or reset and, if so, which input. StateListChanged loads the temporary device from
 * state, fills UserInputList from the user feature store's inputs, caches that store, and picks
 * the Next button text and page title. LoadedEvent then restores an earlier answer in the
 * returning-user flow. SelectedValue, IsDeviceReturnSameInput and SelectedInput feed one another
 * and together decide IsNextButtonEnabled. Before leaving in either direction, UpdateSelectedInput
 * writes the answer into the cached store's power feature, and HandleNextClick then routes to the
 * scart step, an update, a save or the next page.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class PowerAndResetViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Cached by StateListChanged. UpdateSelectedInput, HandleNextClick and LoadedEvent read
        /// it, so they need that method to have run first; only LoadedEvent checks it for null.
        /// </summary>
        private UserFeatureStore m_FeatureStore;

        private Data.Web.Device m_PrivateDevice;

        private bool m_IsNextButtonEnabled;

        private object m_SelectedItem;

        private object m_SelectedValue;

        /// <summary>
        /// Mirrors SelectedValue as a bool. True means the device returns to one input, which
        /// SelectedInput then names.
        /// </summary>
        private bool m_IsDeviceReturnSameInput;

        private ObservableCollection<Input> m_UserInputList;

        private Input m_SelectedInput;

        private string m_PageTitle;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the converted device for add device WFM.
        /// </summary>
        /// <value>
        ///     The converted device for add device WFM.
        /// </value>
        public Data.Web.Device PrivateDevice
        {
            get { return m_PrivateDevice; }
            set
            {
                if (m_PrivateDevice != value)
                {
                    m_PrivateDevice = value;
                    RaisePropertyChanged("PrivateDevice");
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the next button is enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                if (m_IsNextButtonEnabled != value)
                {
                    m_IsNextButtonEnabled = value;
                    RaisePropertyChanged("IsNextButtonEnabled");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the selected item.
        /// </summary>
        /// <value>
        ///     The selected item.
        /// </value>
        public object SelectedItem
        {
            get { return m_SelectedItem; }
            set
            {
                if (m_SelectedItem != value)
                {
                    m_SelectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the selected value.
        /// </summary>
        /// <value>
        ///     The selected value.
        /// </value>
        public object SelectedValue
        {
            get { return m_SelectedValue; }
            set
            {
                if (m_SelectedValue != value)
                {
                    m_SelectedValue = value;
                    RaisePropertyChanged("SelectedValue");

                    // The value arrives as text, e.g. "true" or "false" from LoadedEvent.
                    // Convert.ToBoolean accepts only those words (any case, outer spaces allowed)
                    // and throws FormatException otherwise, and a null value fails on ToString.
                    // Assigning through the property also recomputes IsNextButtonEnabled.
                    IsDeviceReturnSameInput = Convert.ToBoolean(SelectedValue.ToString());
                    RaisePropertyChanged("IsDeviceReturnSameInput");
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance has same input.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has same input; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeviceReturnSameInput
        {
            get { return m_IsDeviceReturnSameInput; }
            set
            {
                if (m_IsDeviceReturnSameInput != value)
                {
                    m_IsDeviceReturnSameInput = value;
                    RaisePropertyChanged("IsDeviceReturnSameInput");
                }

                // Runs even when the value did not change, so Next is recomputed on every
                // assignment. Next is enabled when the device does not return to one input, or
                // when it does and an input is chosen. For example, true with no SelectedInput
                // disables Next, while false enables it whatever the input.
                if ((m_IsDeviceReturnSameInput && m_SelectedInput != null) || (!m_IsDeviceReturnSameInput))
                {
                    IsNextButtonEnabled = true;
                }
                else
                {
                    IsNextButtonEnabled = false;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the user input list.
        /// </summary>
        /// <value>
        ///     The user input list.
        /// </value>
        public ObservableCollection<Input> UserInputList
        {
            get
            {
                // Created on first read, so PopulateInputFromInputFeature can clear and add
                // without a null check. Assigning null just makes the next read create a new empty
                // list.
                if (m_UserInputList == null)
                {
                    m_UserInputList = new ObservableCollection<Input>();
                }

                return m_UserInputList;
            }

            set
            {
                m_UserInputList = value;
                RaisePropertyChanged("UserInputList");
            }
        }

        /// <summary>
        ///     Gets or sets the next button text.
        /// </summary>
        /// <value>
        ///     The next button text.
        /// </value>
        public string NextButtonText { get; set; }

        /// <summary>
        ///     Gets or sets the selected input.
        /// </summary>
        /// <value>
        ///     The selected input.
        /// </value>
        public Input SelectedInput
        {
            get { return m_SelectedInput; }
            set
            {
                if (m_SelectedInput != value)
                {
                    m_SelectedInput = value;
                    RaisePropertyChanged("SelectedInput");
                }

                // Same rule as in IsDeviceReturnSameInput, evaluated again so that choosing or
                // clearing an input updates Next at once.
                if ((m_IsDeviceReturnSameInput && m_SelectedInput != null) || (!m_IsDeviceReturnSameInput))
                {
                    IsNextButtonEnabled = true;
                }
                else
                {
                    IsNextButtonEnabled = false;
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is scart capable.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is scart capable; otherwise, <c>false</c>.
        /// </value>
        public bool IsScartCapable { get; set; }

        /// <summary>
        ///     Gets or sets the page title.
        /// </summary>
        /// <value>
        ///     The page title.
        /// </value>
        public string PageTitle
        {
            get { return m_PageTitle; }

            set
            {
                if (m_PageTitle != value)
                {
                    m_PageTitle = value;
                    RaisePropertyChanged("PageTitle");
                }
            }
        }

        #endregion

        #region Public Methods

        protected override void StateListChanged()
        {
            // PopulateInputLists runs before m_FeatureStore is assigned and fetches the store
            // itself, so it does not depend on the cache.
            base.StateListChanged();
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            PopulateInputLists();

            m_FeatureStore = StoreFactory<UserFeatureStore>.GetStore(State);

            CountryType accountCountry = GlobalState.Account.Properties.CountryType;
            // Whether the scart question applies depends on the input feature, the device and the
            // account's country. The answer picks the button text here and the route in
            // HandleNextClick.
            IsScartCapable = ScartCableInfoProvider.IsScartQuestionApplicable(m_FeatureStore.InputFeature, PrivateDevice, accountCountry);

            // With the scart step ahead the button reads Next. Without it, the returning-user flow
            // ends on this page and shows Finish, while the new-device flow shows Next because
            // HandleNextClick goes on to save. NextButtonText is a plain auto-property and raises
            // no change notification.
            if (IsScartCapable)
            {
                NextButtonText = Tasks_Device_AddDevice_PowerAndResetView.NextButton;
            }
            else
            {
                if (GlobalState.IsReturningUserFlow)
                {
                    NextButtonText = Tasks_Device_AddDevice_PowerAndResetView.FinishButton;
                }
                else
                {
                    NextButtonText = Tasks_Device_AddDevice_PowerAndResetView.NextButton;
                }
            }

            if (GlobalState.IsReturningUserFlow)
            {
                PageTitle = Tasks_Device_AddDevice_PowerAndResetView.InputSettings;
            }
            else
            {
                PageTitle = Tasks_Device_AddDevice_PowerAndResetView.Title;
            }
        }

        /// <summary>
        ///     Populates the input lists of the view model
        /// </summary>
        public void PopulateInputLists()
        {
            var userFeatureStore = StoreFactory<UserFeatureStore>.GetStore(State);
            InputFeature inputFeature = userFeatureStore.InputFeature;

            PopulateInputFromInputFeature(inputFeature);
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///     Populates the input list from the input feature.
        /// </summary>
        /// <param name="inputFeature">
        ///     The input feature.
        /// </param>
        private void PopulateInputFromInputFeature(InputFeature inputFeature)
        {
            // New Input objects replace the old ones on each rebuild, so the current selection is
            // remembered here and found again by name afterwards.
            Input tempItem = null;

            if (SelectedInput != null)
            {
                tempItem = SelectedInput;
            }

            UserInputList.Clear();

            Input tempInput = null;

            // Inputs are listed by InputOrder, and only InputName is copied into each Input.
            foreach (UserInput temp in inputFeature.Inputs.OrderBy(inp => inp.InputOrder))
            {
                tempInput = new Input { InputName = temp.InputName };
                UserInputList.Add(tempInput);
            }

            SelectUserInput(tempItem);
        }

        private void SelectUserInput(Input tempItem)
        {
            if (tempItem != null && UserInputList != null)
            {
                // Matches by InputName because the list holds fresh objects. When no input has
                // that name, SelectedInput becomes null, which disables Next if the device is
                // marked as returning to one input. A null tempItem leaves the selection
                // untouched.
                var selectedItem = UserInputList.Where(itm => itm.InputName == tempItem.InputName).FirstOrDefault();

                SelectedInput = selectedItem;
            }
        }

        /// <summary>
        ///     Handle Previous Button Click
        /// </summary>
        public void HandlePreviousClick()
        {
            // Writes the current answer to the store before going back, so it is kept when the
            // user returns to this page.
            UpdateSelectedInput();
            Navigate(NavigationController.ResolveNavigation(this, "previous"));
        }

        /// <summary>
        ///     Handle Cancel Operation
        /// </summary>
        public void HandleCancelConfirmed()
        {
            UIStateHelper.ShowBusy();
            // The busy indicator stays up until the revert request calls back into
            // HandleCancelConfirmedInternal, which hides it.
            Messenger.Publish(new RevertDeviceRequestMessage { CallBack = HandleCancelConfirmedInternal, RevertAction = "Revert" });
        }

        private void HandleCancelConfirmedInternal()
        {
            UIStateHelper.HideBusy();

            // In the Flask integration flow the operation is ended through the helper instead of
            // navigating to the cancel page.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate("cancel");
            }
        }

        /// <summary>
        ///     Handle Next Button Click
        /// </summary>
        public void HandleNextClick()
        {
            // The answer is written to the store before any branch, so the scart step, the update
            // and the save all see it.
            UpdateSelectedInput();

            if (IsScartCapable)
            {
                //IsScartCapable, remember the previous view before navigating to the scart view;
                GlobalState.SetValue("temp/previousview", "PowerAndResetView");
                Navigate("nexttoscartview");
            }
            else if (GlobalState.IsReturningUserFlow)
            {
                // For a scart-toggled input menu in the returning-user flow, the recorded previous
                // actions are replaced by an empty collection before the update is sent.
                if (m_FeatureStore.InputFeature != null && m_FeatureStore.InputFeature.MenuToggleInputType == MenuToggleInputType.ScartDevices)
                {
                    m_FeatureStore.InputFeature.PreviousActions = new ObservableCollection<AbstractIRAction>();
                }

                // UpdateCompleted takes over when the update answers; this branch does not show
                // the busy indicator.
                Messenger.Publish(new UpdateDeviceRequestMessage { CallBack = UpdateCompleted, State = State, UpdateAction = "Input" });
            }
            else
            {
                if (DeviceSaveOperationValidator.IsValidSaveOperation(this, PrivateDevice))
                {
                    UIStateHelper.ShowBusy();

                    // A new device (DeviceId zero or less) is saved. An existing one is copied
                    // from /temp/addDevice into /temp/selectedDevice and updated. Both end in
                    // SaveCompleted, which hides the busy indicator shown above.
                    if (PrivateDevice.DeviceId <= 0)
                    {
                        Messenger.Publish(new Library.Common.GlobalMessages.SaveDeviceRequestMessage { CallBack = SaveCompleted, State = State });
                    }
                    else
                    {
                        GlobalState.SetValue("/temp/selectedDevice", GlobalState.GetValue<Data.Web.Device>("/temp/addDevice"));
                        Messenger.Publish(new UpdateDeviceRequestMessage { CallBack = SaveCompleted, State = State, UpdateAction = "Input" });
                    }
                }
                else
                {
                    // When the save check fails, the flow moves to the next page instead, handing
                    // over the command and user feature stores in a fresh StateBase under temp
                    // keys.
                    var stateBase = new StateBase();
                    stateBase.SetState("temp/CommandStore", StoreFactory<CommandStore>.GetStore(State));
                    stateBase.SetState("temp/UserFeatureStore", StoreFactory<UserFeatureStore>.GetStore(State));
                    Navigate(NavigationController.ResolveNavigation(this, "next"), stateBase);
                }
            }
        }

        private void SaveCompleted(string result)
        {
            UIStateHelper.HideBusy();
            Navigate("nexttothankyou");
        }

        protected void UpdateCompleted(string result)
        {
            // Works like HandleCancelConfirmedInternal: the Flask integration flow ends the
            // operation, otherwise the device summary is shown.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate("nexttodevicesummary");
            }
        }

        public void UpdateSelectedInput()
        {
            // There are three outcomes. Same input with a choice stores its name; same input with
            // no choice stores an empty string; otherwise both name and reset actions become null.
            // For example, "true" with input "HDMI 1" stores "HDMI 1", while "false" nulls both.
            if ((SelectedInput != null) && (IsDeviceReturnSameInput))
            {
                m_FeatureStore.PowerFeature.PowerOnResetInputName = SelectedInput.InputName;
            }
            else if ((SelectedInput == null) && (IsDeviceReturnSameInput))
            {
                m_FeatureStore.PowerFeature.PowerOnResetInputName = string.Empty;
            }
            else
            {
                m_FeatureStore.PowerFeature.PowerOnResetInputName = null;
                m_FeatureStore.PowerFeature.PowerOnResetActions = null;
            }

            // Every call flags the power-on reset input for saving, and copies the store's
            // DeviceId into the power feature when the feature has none.
            m_FeatureStore.PowerFeature.SavePowerOnResetInput = true;

            if (m_FeatureStore.PowerFeature.DeviceId == null)
            {
                m_FeatureStore.PowerFeature.DeviceId = m_FeatureStore.DeviceId;
            }
        }

        public void LoadedEvent()
        {
            // Only the returning-user flow restores an earlier answer; otherwise nothing is
            // preselected.
            if (GlobalState.IsReturningUserFlow)
            {
                IRDevAction tmpPowerOnReset = null;
                if (m_FeatureStore != null)
                {
                    if (m_FeatureStore.PowerFeature.PowerOnResetActions != null)
                    {
                        // Takes the first IR device action whose StateName is "Input". Its
                        // StateValue serves as the input name when no name was stored directly.
                        tmpPowerOnReset = m_FeatureStore.PowerFeature.PowerOnResetActions.OfType<IRDevAction>().ToList().Where(irAction => irAction.StateName.Equals("Input")).FirstOrDefault();
                    }

                    if (m_FeatureStore.PowerFeature.PowerOnResetInputName != null)
                    {
                        Input tempItem = new Input { InputName = m_FeatureStore.PowerFeature.PowerOnResetInputName };

                        // SelectedValue is set before the input, so IsDeviceReturnSameInput is
                        // already true when SelectUserInput recomputes Next.
                        SelectedValue = "true";
                        SelectUserInput(tempItem);
                    }
                    else if (tmpPowerOnReset != null)
                    {
                        Input tempItem = new Input { InputName = tmpPowerOnReset.StateValue };
                        SelectedValue = "true";
                        SelectUserInput(tempItem);
                    }
                    else
                    {
                        // With neither a stored name nor an Input action, the device is taken as
                        // not returning to one input, which enables Next.
                        SelectedValue = "false";
                    }
                }
            }
        }

        #endregion
    }
}
