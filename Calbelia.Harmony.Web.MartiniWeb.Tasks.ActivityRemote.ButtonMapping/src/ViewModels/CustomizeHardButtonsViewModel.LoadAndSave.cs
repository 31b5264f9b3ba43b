/*
 * Loads the remote's button layout, its saved button maps and the language commands, keeps them in
 * view-model state, and writes the user's changes back through ButtonMappingStore. Initialize
 * starts a CallCoordinator with three delegates: the language-command load,
 * GetRemoteCanvasAndButtonMaps, and a no-op. Its Complete handler is OnAllServiceCallCompleted,
 * which flags commands already bound to buttons. The load handlers fill CurrentButtonMap and
 * m_RemoteButtons, and the UIButtons are then bound from that state. A refresh handler adopts a
 * newly returned map, and its buttons that used deleted sequences are replaced or cleared. Save,
 * restore-to-default and both completion handlers end by either terminating the integration
 * operation or navigating away.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    /// <summary>
    /// Defines a view model for interacting with the button mapping view.
    /// </summary>
    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        /// <summary>
        /// Builds the id lists for the current mode, so only one of the two lists gets entries, and
        /// hands them to the store with one handler for the canvas and one for the maps. The final
        /// delegate binds the UI and then calls callback with null, so the caller never receives
        /// response data. Only an exception thrown while starting the request is caught here;
        /// failures reported later through the handlers are not.
        /// </summary>
        protected void GetRemoteCanvasAndButtonMaps(Action<ResponseData> callback)
        {
            ObservableCollection<AbstractId> DeviceIdList = new ObservableCollection<AbstractId>();
            ObservableCollection<AbstractId> ActivityIdList = new ObservableCollection<AbstractId>();
            PopulateDeviceAndActivityIds(ref DeviceIdList, ref ActivityIdList);

            try
            {
                ButtonMappingStore.GetRemoteCanvasAndButtonMappings(
                    DeviceIdList,
                    ActivityIdList,
                    OnGetRemoteCanvasCompleted, OnGetUserButtonMappingsCompleted,
                    delegate()
                    {
                        OnGetRemoteCanvasAndButtonMapsCompleted();
                        callback(null);
                    }
                );
            }
            catch (Exception)
            {
                // Hides the busy indicator so the view is not left blocked when the request cannot
                // start; the bare throw keeps the original stack trace.
                UIStateHelper.HideBusy();
                throw;
            }
        }

        /// <summary>
        /// Stores the returned canvas buttons on success; an invalid response goes to
        /// LogErrorAndThrowException and RemoteCanvas is left as it was.
        /// </summary>
        protected void OnGetRemoteCanvasCompleted(ObservableCollection<AbstractRemoteButton> result, ResponseData data)
        {
            if (IsValidResponseData(data))
            {
                RemoteCanvas = result;
            }
            else
            {
                LogErrorAndThrowException(data);
            }
        }

        /// <summary>
        /// Uses only the first map in the result: it becomes CurrentButtonMap and its buttons are
        /// appended to m_RemoteButtons, the working set that HandleSaveClick sends. With a result
        /// of two maps, the second is ignored. A null or empty result leaves CurrentButtonMap
        /// unchanged.
        /// </summary>
        protected void OnGetUserButtonMappingsCompleted(ObservableCollection<AbstractButtonMap> result, ResponseData data)
        {
            if (IsValidResponseData(data))
            {
                if (result != null && result.Count > 0)
                {
                    CurrentButtonMap = result[0];
                    if (result[0].Buttons != null)
                    {
                        foreach (AbstractRemoteButton button in result[0].Buttons)
                        {
                            m_RemoteButtons.Add(button);
                        }
                    }

                    DetermineMappedSequences(CurrentButtonMap.Sequences);
                }
            }
            else
            {
                LogErrorAndThrowException(data);
            }
        }

        protected void OnUserButtonMappingsRefreshCompleted(ObservableCollection<AbstractButtonMap> result, ResponseData data)
        {
            // Hides the busy indicator first, so it is already hidden when the invalid-response
            // branch is taken.
            UIStateHelper.HideBusy();

            if (IsValidResponseData(data))
            {
                if (result != null && result.Count > 0)
                {
                    // If commands are currently removed from buttons, they need to be re-assigned once result is received
                    if (RemovedCommandsButtonList != null && RemovedCommandsButtonList.Count > 0)
                    {
                        // Buttons whose commands were removed get their actions back from the
                        // first returned map; the list is then set to null so this is applied only
                        // once.
                        RemovedCommandsButtonList.ForEach(b =>
                        {
                            AssignButtonActionToUIButton(b, result.First(), true);
                        });

                        RemovedCommandsButtonList = null;
                    }

                    ActivityButtonMap activityMap = result.OfType<ActivityButtonMap>().FirstOrDefault();

                    if (activityMap != null && activityMap.Sequences != null)
                    {
                        if (DeletedSequences == null || DeletedSequences.Count <= 0)
                        {
                            // DeletedSequences is computed only when no list is already pending:
                            // these are the current map's sequences whose SequenceId is absent
                            // from the refreshed activity map. If the current map has A, B and C
                            // and the refreshed one has A and C, DeletedSequences becomes [B].
                            var deletedSequences = CurrentButtonMap.Sequences
                                .Where(s =>
                                    activityMap.Sequences.FirstOrDefault(sq => sq.SequenceId.Equals(s.SequenceId)) == null);

                            DeletedSequences = deletedSequences.ToList();
                        }

                        // Passes the same first ActivityButtonMap that activityMap already holds.
                        UpdateButtonsForDeletedSequences(result.OfType<ActivityButtonMap>().FirstOrDefault());
                    }
                }

                // Recomputed on every valid response, including an empty result, so the flag
                // always reflects CurrentButtonMap after the refresh.
                IsSequencesAvailable = (CurrentButtonMap != null
                    && CurrentButtonMap.Sequences != null
                    && CurrentButtonMap.Sequences.Count > 0);
            }
            else
            {
                LogErrorAndThrowException(data);
            }

            // Republishes the selected button's map, so listeners refresh the detail shown for
            // that button after the changes above.
            if (selectedUIButton != null)
            {
                Messenger.Publish<UIButtonMapMessage>(new UIButtonMapMessage() { UIButtonMap = selectedUIButton.ButtonMap, uiButton = selectedUIButton });
            }
        }

        /// <summary>
        /// Detect if any device or activity has deleted.
        /// Update currently existing button maps with default ones.
        /// </summary>
        public void UpdateButtonsForDeletedSequences(AbstractButtonMap newActivityButtonMap)
        {
            // Returns early when there is no current map, no new map or no list of deleted
            // sequences. For each deleted sequence, it makes one pass for short-press actions and
            // one for long-press actions. Each button bound to that sequence is replaced by the
            // button with the same key in the new map, or else has its action cleared. The method
            // then adopts the new map's sequences.
            if (CurrentButtonMap == null || newActivityButtonMap == null || DeletedSequences == null)
            {
                return;
            }

            foreach (Sequence deleteSequence in DeletedSequences)
            {
                // ToList takes a snapshot because the loop removes from and adds to
                // CurrentButtonMap.Buttons; enumerating the live query while it changes would
                // throw InvalidOperationException.
                var markedShortPressButtons = CurrentButtonMap.Buttons.OfType<HardRemoteButton>().Where(
                    b => b.ButtonAction is ButtonSequenceAction
                        && (b.ButtonAction as ButtonSequenceAction).SequenceId == deleteSequence.SequenceId
                    ).ToList();

                AbstractRemoteButton tmpButton = null;

                foreach (HardRemoteButton markedButton in markedShortPressButtons)
                {
                    // Matches by ButtonKey with an ordinal, case-insensitive comparison, so "Menu"
                    // matches "MENU".
                    tmpButton = newActivityButtonMap.Buttons.OfType<HardRemoteButton>()
                        .FirstOrDefault(b => String.Compare(b.ButtonKey, markedButton.ButtonKey, StringComparison.OrdinalIgnoreCase) == 0);

                    if (tmpButton != null)
                    {
                        CurrentButtonMap.Buttons.Remove(markedButton);
                        CurrentButtonMap.Buttons.Add(tmpButton);

                        // The old button leaves the working set, and its replacement joins it only
                        // when the replacement carries a short-press action.
                        m_RemoteButtons.DeleteItem(markedButton);
                        
                        if (tmpButton.ButtonAction != null)
                        {
                            m_RemoteButtons.Add(tmpButton);
                        }

                        UpdateSpecificUIButton(tmpButton, EmulatorButtonStates.Mapped);
                    }
                    else
                    {
                        CurrentButtonMap.Buttons.Remove(markedButton);

                        m_RemoteButtons.DeleteItem(markedButton);

                        // When the new map has no button with this key, the old button's
                        // short-press action is cleared and the button is shown as unmapped. It
                        // remains bound to its UI button through UpdateSpecificUIButton.
                        markedButton.ButtonAction = null;
                        UpdateSpecificUIButton(markedButton, EmulatorButtonStates.Normal);
                    }

                    // If the button being cleared is the one currently selected, its short-press
                    // text in the detail panel is reset to the no-command text.
                    if (selectedUIButton != null && markedButton.ButtonKey == selectedUIButton.DisplayText)
                    {
                        ButtonShortPressDisplayText = Resources.HardButtonsView.NoCommandText;
                    }
                }

                // This query runs after the short-press pass, so it sees any replacement buttons
                // that pass added to CurrentButtonMap.Buttons.
                var markedLongPressButtons = CurrentButtonMap.Buttons.OfType<HardRemoteButton>().Where(
                    b => b.ButtonLongPressAction is ButtonSequenceAction
                        && (b.ButtonLongPressAction as ButtonSequenceAction).SequenceId == deleteSequence.SequenceId
                    ).ToList();

                tmpButton = null;

                foreach (HardRemoteButton markedButton in markedLongPressButtons)
                {
                    tmpButton = newActivityButtonMap.Buttons.OfType<HardRemoteButton>()
                        .FirstOrDefault(b => String.Compare(b.ButtonKey, markedButton.ButtonKey, StringComparison.OrdinalIgnoreCase) == 0);

                    if (tmpButton != null)
                    {
                        CurrentButtonMap.Buttons.Remove(markedButton);
                        CurrentButtonMap.Buttons.Add(tmpButton);

                        m_RemoteButtons.DeleteItem(markedButton);

                        if (tmpButton.ButtonLongPressAction != null)
                        {
                            m_RemoteButtons.Add(tmpButton);
                        }

                        UpdateSpecificUIButton(tmpButton, EmulatorButtonStates.Mapped);
                    }
                    else
                    {
                        CurrentButtonMap.Buttons.Remove(markedButton);

                        m_RemoteButtons.DeleteItem(markedButton);

                        // Mirrors the short-press branch: only the long-press action is cleared,
                        // and any short-press action on the button is kept.
                        markedButton.ButtonLongPressAction = null;                        
                        UpdateSpecificUIButton(markedButton, EmulatorButtonStates.Normal);
                    }

                    if (selectedUIButton != null && markedButton.ButtonKey == selectedUIButton.DisplayText)
                    {
                        ButtonLongPressDisplayText = Resources.HardButtonsView.NoCommandText;
                    }
                }
            }

            // The list is emptied after processing, so the next refresh recomputes deleted
            // sequences instead of reusing this list.
            DeletedSequences.Clear();
            CurrentButtonMap.Sequences = newActivityButtonMap.Sequences;

            IsSequencesAvailable = (CurrentButtonMap != null
                && CurrentButtonMap.Sequences != null
                && CurrentButtonMap.Sequences.Count > 0);
        }

        /// <summary>
        /// Finds the first UI button whose PathKey IsButtonMapped accepts for this remote button,
        /// then rebinds it and sets its emulator state; if none matches, nothing changes.
        /// </summary>
        public void UpdateSpecificUIButton(AbstractRemoteButton remoteButton, EmulatorButtonStates state)
        {
            UIButton uiButton = UIButtons.FirstOrDefault(
                ub => IsButtonMapped(remoteButton, ub.PathKey));

            if (uiButton != null)
            {
                uiButton.ButtonMap = remoteButton;                
                uiButton.SetButtonEmulatorState(state);                
            }            
        }

        /// <summary>
        /// Runs after both load handlers have finished. It expects CurrentButtonMap to be set
        /// already, because its Sequences are read without a null check.
        /// </summary>
        protected void OnGetRemoteCanvasAndButtonMapsCompleted()
        {
            MapButtonsToUIButtons();
            AssignButtonActionsToUIButtons();

            DetermaineHCButtonMaps();

            DetermineMappedSequences(CurrentButtonMap.Sequences);
        }

        public void Initialize()
        {
            UIStateHelper.ShowBusy();
            
            // Stays true until OnAllServiceCallCompleted clears it.
            IsLoadingData = true;

            CallCoordinator coordinator = new CallCoordinator();
            coordinator.Complete = new Action<ResponseData>(OnAllServiceCallCompleted);
            coordinator.CallBack1 = new Action<ResponseData>(OnGetLanguageCommandsCompleted);
            coordinator.CallBack2 = new Action<ResponseData>((ResponseData data) =>
            {
                //Nothing to do specifically for GetRemoteCanvasAndButtonMaps
            });

            coordinator.CallBack3 = new Action<ResponseData>((ResponseData data) =>
            {
                //Nothing to do specifically
            });

            coordinator.Call(
                delegate
                {
                    GetLanguageCommands(coordinator.CallBack1);
                },
                delegate
                {
                    GetRemoteCanvasAndButtonMaps(coordinator.CallBack2);
                },
                delegate
                {
                    // The third slot has no service call, so it reports completion at once with
                    // null data.
                    coordinator.CallBack3(null);
                }
            );
        }

        /// <summary>
        /// Clears the loading flag. When a device with an id is selected, it flags that device's
        /// commands that are already bound to buttons and publishes them; otherwise it only hides
        /// the top-most busy indicator.
        /// </summary>
        protected void OnAllServiceCallCompleted(ResponseData data)
        {
            IsLoadingData = false;

            if (SelectedDevice != null && SelectedDevice.Id != null)
            {
                DetermineMappedCommands(SelectedDevice.LanguageCommands);

                Messenger.Publish<LanguageCommandsRetrievedMessage>(
                    new LanguageCommandsRetrievedMessage(SelectedDevice.LanguageCommands, SelectedDevice));
            }
            else
            {
                UIStateHelper.HideTopMostBusy();
            }
        }

        /// <summary>
        /// With no saved map id, there is nothing to restore on the server, so the flow ends
        /// immediately. Otherwise it shows the busy indicator and requests a restore for that
        /// single map id, and RestoreToDefaultCompleted ends the flow the same way.
        /// </summary>
        public void HandleRestoreToDefault()
        {
            if (CurrentButtonMap == null || CurrentButtonMap.ButtonMapId == null)
            {
                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    FlaskIntegrationHelper.TerminateOperation();
                }
                else
                {
                    base.Navigate("restoreDefaults");
                }               
            }
            else
            {
                UIStateHelper.ShowBusy();

                ButtonMappingStore.RestoreToDefaultButtonMaps(new ObservableCollection<AbstractId>() { CurrentButtonMap.ButtonMapId }, RestoreToDefaultCompleted);
            }
        }

        public void RestoreToDefaultCompleted(ResponseData response)
        {
            // The response is not inspected, so success and failure lead to the same exit.
            UIStateHelper.HideBusy();
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                base.Navigate("restoreDefaults");
            }
        }

        /// <summary>
        /// Disables the buttons and shows the busy indicator while saving. It sends the original
        /// collection of m_RemoteButtons, keyed by the selected device's id in device mode or by
        /// the activity's id otherwise.
        /// </summary>
        public void HandleSaveClick()
        {
            UIStateHelper.ShowBusy();
            ButtonEnableDisable = false;

            // Set current button map before saving for determining the previous states
            ButtonMappingStore.CurrentButtonMap = CurrentButtonMap;

            if (m_CurrentMode.Equals(ButtonCustomizationMode.Device))
            {
                ButtonMappingStore.SaveButtonMapsAsync(SelectedDevice.Id, m_RemoteButtons.GetOriginalCollection(), OnSaveCompleted);
            }
            else
            {
                ButtonMappingStore.SaveButtonMapsAsync(m_Activity.Id, m_RemoteButtons.GetOriginalCollection(), OnSaveCompleted);
            }

            // The same key may hold either a Device or an Activity, so both typed reads are
            // checked. Because the save is asynchronous, the key is removed without waiting for
            // the save to finish.
            if (GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem") != null
                || GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem") != null)
            {
                GlobalState.RemoveValue("temp/buttoncustomizationselecteditem");                
            }
        }

        /// <summary>
        /// Clears the alert flag and the current device selection, and hides the command list.
        /// </summary>
        public void CloseHueAlert()
        {
            IsPhilipsHueAdded = false;
            SelectedDeviceGroupItem = null;
            SelectedDevice = null;
            CommandListVisibility = false;
        }

        /// <summary>
        /// On success it hides the busy indicator and ends the flow. On an error it logs and
        /// rethrows. A cancelled call with no error takes neither branch.
        /// </summary>
        protected void OnSaveCompleted(ResponseData data)
        {
            if (data.Error == null && !data.Cancelled)
            {
                UIStateHelper.HideBusy();

                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    FlaskIntegrationHelper.TerminateOperation();
                }
                else
                {
                    base.Navigate("save");
                }
            }
            else if (data.Error != null)
            {
                // Logs the error's message, the inner exception's message (empty when there is
                // none) and its stack trace before the error is rethrown.
                ClientSideLogger.Log(TargetOperation.SaveButtonDefinitions, UserEventType.Web, TargetType.Remote, SubType.Customize, new NameValuePair { Name = "Comment", Value = "ButtonMappingStore: SaveButtonMaps threw an exception" },
                    new NameValuePair { Name = "Exception", Value = data.Error.Message }, new NameValuePair { Name = "InnerException", Value = data.Error.InnerException != null ? data.Error.InnerException.Message : String.Empty },
                    new NameValuePair { Name = "StackTrace", Value = data.Error.StackTrace });

                throw data.Error;
            }
        }

        // Add device and activity ids accordingly
        private void PopulateDeviceAndActivityIds(ref ObservableCollection<AbstractId> deviceIds, ref ObservableCollection<AbstractId> activityIds)
        {
            // Device mode collects the ids of every device in m_Devices whose id is not null;
            // activity mode adds only the single activity id.
            if (m_CurrentMode.Equals(ButtonCustomizationMode.Device))
            {
                foreach (DeviceId id in m_Devices.Where(device => device.Id != null).Select(device => device.Id))
                {
                    deviceIds.Add(id);
                }
            }
            else
            {
                activityIds.Add(m_Activity.Id);
            }
        }

        /// <summary>
        /// Sets IsMapped on each language command whose name and device id match a command action
        /// on any UI button, for short-press and long-press actions alike. Flags are only ever set,
        /// never cleared. A button whose action is a sequence fails the cast and is skipped. When
        /// UIButtons or commands is null, only AddorFixLinkEnable runs.
        /// </summary>
        protected void DetermineMappedCommands(ObservableCollection<LanguageCommand> commands)
        {
            AddorFixLinkEnable();

            if (UIButtons != null && commands != null)
            {
                foreach (UIButton uiButton in UIButtons.Where(
                    button => (button.ButtonMap != null && button.ButtonMap.ButtonAction != null)))
                {
                    ButtonCommandAction action = uiButton.ButtonMap.ButtonAction as ButtonCommandAction;

                    if (action != null)
                    {
                        LanguageCommand mappedCommand = null;

                        mappedCommand = commands.Where(
                            item => item.Name.Equals(action.CommandName) && (item.DeviceId).Equals(action.DeviceId)).FirstOrDefault();

                        if (mappedCommand != null)
                        {
                            mappedCommand.IsMapped = true;
                        }
                    }
                }

                // Determine mapped long press commands
                foreach (UIButton uiButton in UIButtons.Where(
                    button => (button.ButtonMap != null && button.ButtonMap.ButtonLongPressAction != null)))
                {
                    ButtonCommandAction action = uiButton.ButtonMap.ButtonLongPressAction as ButtonCommandAction;

                    if (action != null)
                    {
                        LanguageCommand mappedCommand = null;

                        mappedCommand = commands.Where(
                            item => item.Name.Equals(action.CommandName) && (item.DeviceId).Equals(action.DeviceId)).FirstOrDefault();

                        if (mappedCommand != null)
                        {
                            mappedCommand.IsMapped = true;
                        }
                    }
                }

                // Runs only after the mapped flags above have been set.
                DetermaineHCButtonMaps();
            }
        }
    }
}
