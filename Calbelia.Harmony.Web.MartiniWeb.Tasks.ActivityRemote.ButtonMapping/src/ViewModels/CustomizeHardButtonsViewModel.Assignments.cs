/*
 * Keeps the on-screen buttons of a remote layout in step with the hard-button model.
 * MapButtonsToUIButtons builds one UIButton for each canvas HardRemoteButton that has a named
 * path. AssignButtonActionsToUIButtons then links each UIButton to its model button, creating an
 * empty one when none exists, and sets the emulator state to Mapped or Normal. Edits go through
 * ModifyHardButtonAssignment: it clears the old short or long press action, builds a command or
 * sequence action, refreshes the press display texts and flags the chosen item as mapped.
 * UIButtons, CurrentButtonMap, m_RemoteButtons and m_Devices are shared by every method here, and
 * IsMapped flags are cleared only when GetActionMappingCount reports a single use.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// View Model for Shared Hard Buttons services.
    /// </summary>
    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        #region "protected_methods"

        /// <summary>
        /// While editing a particular activity, during refresh it updates the UI buttons with Harmony Command & Sequences mapped
        /// </summary>
        private void DetermaineHCButtonMaps()
        {
            // A null UIButtons means MapButtonsToUIButtons has not built the list yet, and the
            // method then changes nothing.
            if (UIButtons != null)
            {
                // Only buttons accepted by IsHCButton are examined; the rest keep their state and
                // ButtonHCAction.
                foreach (UIButton uiButton in UIButtons.Where(button => IsHCButton(button)))
                {
                    // Buttons whose CurrentState is exactly "Command_MouseEnter" are skipped, so
                    // neither their action nor their emulator state is touched here.
                    if (HasHCRootButtonMapping(uiButton) && uiButton.CurrentState != "Command_MouseEnter")
                    {
                        // The key match ignores case, so a root button keyed "Home" matches a
                        // UIButton whose PathKey is "home"; FirstOrDefault takes the first such
                        // root button.
                        AbstractRemoteButton buttonMap = RootButtons.FirstOrDefault(
                                                      mb => (mb is HardRemoteButton) && ((mb as HardRemoteButton).ButtonKey.ToLower() == uiButton.PathKey.ToLower()));
                        // A program action is stored as ButtonProgramAction; any other action goes
                        // through an as-cast to ButtonHomeControlAction, which yields null for
                        // other action types and so clears ButtonHCAction.
                        if (buttonMap.ButtonAction is ButtonProgramAction)
                        {
                            uiButton.ButtonHCAction = buttonMap.ButtonAction as ButtonProgramAction;
                        }
                        else
                        {
                            uiButton.ButtonHCAction = buttonMap.ButtonAction as ButtonHomeControlAction;
                        }

                        // The button shows as Mapped even when the cast above produced a null
                        // ButtonHCAction.
                        uiButton.SetButtonEmulatorState(EmulatorButtonStates.Mapped);
                    }
                }
            }
        }

        /// <summary>
        /// List of buttons customized for AVOnOff or Power Toggle
        /// </summary>
        /// <returns></returns>
        private List<UIButton> RockersHavingHEMapping()
        {
            // Any exception raised while the query runs, such as a null UIButtons, is swallowed
            // and reported as an empty list.
            try
            {
                // Keeps rocker buttons that have a ButtonMap whose action is set and is neither
                // ButtonHomeControlAction nor ButtonProgramAction, for example a command or
                // sequence action; ToList fixes the result so callers can count it.
                return (from button in UIButtons
                        where IsRockerButton(button) && (button.ButtonMap != null) && (button.ButtonMap.ButtonAction != null) &&
                        !(button.ButtonMap.ButtonAction is ButtonHomeControlAction) && !(button.ButtonMap.ButtonAction is ButtonProgramAction)
                        select button).ToList();
            }
            catch
            {
                return new List<UIButton>();
            }
        }

        /// <summary>
        /// All assigned HC actions & Sequences are un mapped,
        /// When there are rockers which does not have a HC command or Sequence
        /// assigned during activity configuration
        /// </summary>
        private void UnmapHCButtonMapsWithHCMapping()
        {
            // With no UIButtons the method does nothing.
            if (UIButtons != null)
            {
                // Only buttons accepted by IsHCButton are candidates for reset.
                foreach (UIButton uiButton in UIButtons.Where(button => IsHCButton(button)))
                {
                    // Needs three things: an HC root mapping, at least one rocker from
                    // RockersHavingHEMapping, and this button's PathKey absent from that list. The
                    // list is rebuilt on each call, and the PathKey comparison here is
                    // case-sensitive, unlike IsButtonMapped.
                    if (HasHCRootButtonMapping(uiButton) && RockersHavingHEMapping().Count > 0 && !RockersHavingHEMapping().Any(rb => rb.PathKey == uiButton.PathKey))
                    {
                        // Only a null, home control or program action leads to a reset; a button
                        // carrying its own command or sequence action keeps its state.
                        if (uiButton.ButtonMap.ButtonAction == null || uiButton.ButtonMap.ButtonAction is ButtonHomeControlAction || (uiButton.ButtonMap.ButtonAction is ButtonProgramAction))
                        {
                            // Back to Normal and the HC action is dropped, so the emulator no
                            // longer shows this button as mapped.
                            uiButton.SetButtonEmulatorState(EmulatorButtonStates.Normal);
                            uiButton.ButtonHCAction = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches button mappings to sequences in the Remote
        /// </summary>
        /// <param name="sequences">List of Sequences</param>
        protected void DetermineMappedSequences(ObservableCollection<Sequence> sequences)
        {
            // Both the UI list and the incoming sequences are required; if either is null, no
            // names or flags change and no message is sent.
            if (UIButtons != null && sequences != null)
            {
                // Set only when at least one button action matched a sequence, so no message is
                // published when nothing matched.
                bool eventPublish = false;

                // Update sequences assigned to buttons
                foreach (UIButton uiButton in UIButtons.Where(button => button.ButtonMap != null && button.ButtonMap.ButtonAction != null))
                {
                    // The as-cast yields null for command or other actions, and those buttons are
                    // skipped.
                    ButtonSequenceAction buttonSequenceAction = uiButton.ButtonMap.ButtonAction as ButtonSequenceAction;
                    if (buttonSequenceAction != null)
                    {
                        // The first sequence with an equal SequenceId wins; its current name is
                        // copied onto the action so a renamed sequence shows its new name on the
                        // button.
                        Sequence sequence = sequences.Where(item => item.SequenceId.Equals(buttonSequenceAction.SequenceId)).FirstOrDefault();
                        if (sequence != null)
                        {
                            buttonSequenceAction.SequenceName = sequence.Name;
                            // IsMapped is only ever set true here; sequences with no button keep
                            // whatever flag they already had.
                            sequence.IsMapped = true;
                            eventPublish = true;
                        }
                    }
                }

                // Update sequences assigned to long press buttons
                foreach (UIButton uiButton in UIButtons.Where(button => button.ButtonMap != null && button.ButtonMap.ButtonLongPressAction != null))
                {
                    // Same matching for long press actions, so a sequence bound only to a long
                    // press is still named and flagged.
                    ButtonSequenceAction buttonSequenceAction = uiButton.ButtonMap.ButtonLongPressAction as ButtonSequenceAction;
                    if (buttonSequenceAction != null)
                    {
                        Sequence sequence = sequences.Where(item => item.SequenceId.Equals(buttonSequenceAction.SequenceId)).FirstOrDefault();
                        if (sequence != null)
                        {
                            buttonSequenceAction.SequenceName = sequence.Name;
                            sequence.IsMapped = true;
                            eventPublish = true;
                        }
                    }
                }

                // One message per call at most, however many buttons matched.
                if (eventPublish)
                {
                    // The message carries CurrentButtonMap.Sequences rather than the sequences
                    // argument.
                    Messenger.Publish(new SequencesUpdatedMessage{
                        Sequences = this.CurrentButtonMap.Sequences
                    });
                }
            }
        }

        /// <summary>
        /// Initial mapping of actual Remote Model's Buttons to their UI counterparts
        /// </summary>
        protected void MapButtonsToUIButtons()
        {
            // A new collection replaces any previous one, so earlier UIButtons and their states
            // are discarded.
            UIButtons = new ObservableCollection<UIButton>();

            // Only HardRemoteButton items on RemoteCanvas are considered; other canvas items get
            // no UIButton.
            foreach (HardRemoteButton button in RemoteCanvas.OfType<HardRemoteButton>())
            {
                // The lookup uses the button key as written; a key with no named path produces no
                // UIButton.
                if (AvailableNamedPaths.ContainsKey(button.ButtonKey))
                {
                    // The visual comes from the named path for this key; PathKey keeps the key so
                    // later lookups can find the model button again.
                    UIButton ub = new UIButton(this.AvailableNamedPaths[button.ButtonKey])
                                          {
                                              IsDroppable = true,
                                              PathKey = button.ButtonKey
                                          };

                    this.UIButtons.Add(ub);
                }
            }
        }

        /// <summary>
        /// Assigning Ui buttons to button actions
        /// </summary>
        protected void AssignButtonActionsToUIButtons()
        {
            // Must follow MapButtonsToUIButtons. Passing false for isRefresh makes a missing model
            // button get appended to CurrentButtonMap.Buttons.
            foreach (UIButton uiButton in UIButtons)
            {
                AssignButtonActionToUIButton(uiButton, CurrentButtonMap, false);
            }
        }

        /// <summary>
        /// Assigning UI root button to button action
        /// </summary>
        /// <param name="uiButton"></param>
        /// <param name="buttonMap"></param>
        /// <param name="isRefresh"></param>
        private void AssignButtonActionToUIButton(UIButton uiButton, AbstractButtonMap buttonMap, bool isRefresh)
        {
            // Searches the buttonMap argument with IsButtonMapped, so the key match ignores case;
            // the first match is used.
            AbstractRemoteButton button = buttonMap.Buttons.Where(abstractButton => IsButtonMapped(abstractButton, uiButton.PathKey)).FirstOrDefault();

            if (button != null)
            {
                // The UIButton now refers to the found model button, and later edits through
                // uiButton.ButtonMap act on that object.
                uiButton.ButtonMap = button;

                // Notify that the button is mapped so that the UI can update as applicable.
                uiButton.SetButtonEmulatorState(EmulatorButtonStates.Mapped);
            }
            else
            {
                // No match: a new HardRemoteButton carrying only the key is created, so both of
                // its actions start out null.
                button = new HardRemoteButton()
                    {
                        ButtonKey = uiButton.PathKey
                    };

                // On the first assignment the new button joins CurrentButtonMap, so every UI
                // button has a model entry; a refresh adds it further below instead.
                if (!isRefresh)
                {
                    CurrentButtonMap.Buttons.Add(button);
                }

                uiButton.ButtonMap = button;

                // Notify that the button is mapped so that the UI can update as applicable.
                uiButton.SetButtonEmulatorState(EmulatorButtonStates.Normal);
            }

            // On refresh the model entry for this key is replaced by button. Example for key
            // "Menu": an old entry is removed from CurrentButtonMap.Buttons and from
            // m_RemoteButtons, button is added to Buttons, and it joins m_RemoteButtons only if it
            // has a short press action.
            if (isRefresh)
            {
                // Unlike IsButtonMapped, this lookup compares keys with exact case.
                var buttonMapFromModel = CurrentButtonMap.Buttons.OfType<HardRemoteButton>().FirstOrDefault(b => b.ButtonKey == uiButton.PathKey);
                if (buttonMapFromModel != null)
                {
                    CurrentButtonMap.Buttons.Remove(buttonMapFromModel);
                    m_RemoteButtons.DeleteItem(buttonMapFromModel);
                }
                CurrentButtonMap.Buttons.Add(button); //Add it regardless of the fact that buttonmap action is null or not
                if (button.ButtonAction != null)
                {
                    m_RemoteButtons.Add(button);
                }
            }

            // GetString gives null when no resource exists for the key, which leads to the PathKey
            // fallback below.
            string buttonAlternateText = UIButtonAlternateText.ResourceManager.GetString(uiButton.PathKey);

            if (!string.IsNullOrEmpty(buttonAlternateText))
            {
                uiButton.DisplayText = buttonAlternateText;
            }
            else
            {
                uiButton.DisplayText = uiButton.PathKey; // We don't have localized strings for the paths which we were getting from web service
            }
        }

        private bool IsButtonMapped(AbstractRemoteButton button, string buttonKey)
        {
            HardRemoteButton hardButton = button as HardRemoteButton;

            // False when button is not a HardRemoteButton; otherwise the two keys are compared
            // after lower-casing, so "VolumeUp" equals "volumeup".
            return hardButton != null && hardButton.ButtonKey.ToLower().Equals(buttonKey.ToLower());
        }

        /// <summary>
        /// Override to register for global state
        /// </summary>
        protected override void Deactivated()
        {
            // The base deactivation runs first, before any overlay flags are set.
            base.Deactivated();
            // True only when a current product exists and its ProductIdentifier is one of the
            // three listed strings.
            bool isPlauschGolf = GlobalState.CurrentRemoteProduct != null && (GlobalState.CurrentRemoteProduct.ProductIdentifier == "99" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "102" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "112");

            // For activity customization the activity overlay flag is set for those products, for
            // Ultimate or Extender configurations, or for a product with the LearnIR capability.
            if (IsActivityCustomization)
            {
                if (isPlauschGolf || GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration || ((GlobalState.CurrentRemoteProduct != null) && GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.LearnIR, false)))
                {
                    // OVERLAY OPTIMIZATION : Start
                    GlobalState.IsHardButtonActivityOverlay = true;

                    // OVERLAY OPTIMIZATION : End
                }
            }

            // For device customization the LearnIR check is left out and the device overlay flag
            // is set instead; neither flag is reset to false here.
            if (!IsActivityCustomization)
            {
                if (isPlauschGolf || GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration)
                {
                    // OVERLAY OPTIMIZATION : Start
                    GlobalState.IsHardButtonDeviceOverlay = true;

                    // OVERLAY OPTIMIZATION : End
                }
            }
        }

        #endregion "protected_methods"

        #region "Device or Activity HardButton Configurations"

        /// <summary>
        /// Common method for activity and device to modify ui button
        /// </summary>
        /// <param name="modifiedButton">Actual UIbutton</param>
        /// <param name="mappedItem">Mapped item to be assigned to button</param>
        /// <param name="buttonCommandPressAction">Map to short press, long press or both</param>
        public void ModifyHardButtonAssignment(UIButton modifiedButton, object mappedItem, ButtonCommandPressActionMessage.ButtonPressAction buttonCommandPressAction)
        {
            // Nothing changes unless a button, an item and the button's model map are all present.
            if (modifiedButton != null && mappedItem != null && modifiedButton.ButtonMap != null)
            {
                // The Contains check keeps m_RemoteButtons from holding the same model button
                // twice.
                if (!m_RemoteButtons.Contains(modifiedButton.ButtonMap))
                {
                    m_RemoteButtons.Add(modifiedButton.ButtonMap);
                }

                // Suffix for command display text; a SelectedDevice named "TV" gives " (TV)".
                // Sequence texts do not use it.
                string deviceName = string.Empty;
                if (SelectedDevice != null)
                {
                    deviceName = " (" + SelectedDevice.Name + ")";
                }

                // HC buttons also turn on the activity text and show the Assign None button.
                if (IsHCButton(modifiedButton))
                {
                    IsActivityButtonText = true;
                    IsAssignNoneButtonVisible = true;
                }

                switch (buttonCommandPressAction)
                {
                    case ButtonCommandPressActionMessage.ButtonPressAction.CommandShortPress:
                        // Before the short press is replaced, an empty long press takes over the
                        // current short action. Example: a button with only a short command gets a
                        // new short command, keeps the old one on long press, and shows the new
                        // one on short press.
                        if (modifiedButton.ButtonMap.ButtonLongPressAction == null)
                        {
                            modifiedButton.ButtonMap.ButtonLongPressAction = modifiedButton.ButtonMap.ButtonAction;
                        }

                        // The old short action is cleared, and possibly unflagged, before the new
                        // command action is built.
                        UnMapCommandOrSequenceAssignmentForShortPress(modifiedButton);
                        // For command cases mappedItem is cast to LanguageCommand with as; the
                        // command's Value plus the device suffix becomes the short press text.
                        modifiedButton.ButtonMap.ButtonAction = ConstructCommandAction(mappedItem as LanguageCommand);
                        ButtonShortPressDisplayText = modifiedButton.ButtonMap.ButtonAction.Value + deviceName;
                        break;

                    case ButtonCommandPressActionMessage.ButtonPressAction.CommandLongPress:
                        // Mirror of the short press case: an empty short press takes over the
                        // current long press action before the long press is replaced.
                        if (modifiedButton.ButtonMap.ButtonAction == null)
                        {
                            modifiedButton.ButtonMap.ButtonAction = modifiedButton.ButtonMap.ButtonLongPressAction;
                        }

                        UnMapCommandOrSequenceAssignmentForLongPress(modifiedButton);
                        modifiedButton.ButtonMap.ButtonLongPressAction = ConstructCommandAction(mappedItem as LanguageCommand);
                        ButtonLongPressDisplayText = modifiedButton.ButtonMap.ButtonLongPressAction.Value + deviceName;
                        break;

                    // Both presses are cleared but only ButtonAction is set, leaving the long
                    // press null; the check after the switch then copies the short text to the
                    // long text.
                    case ButtonCommandPressActionMessage.ButtonPressAction.CommandBoth:
                        UnMapCommandOrSequenceAssignmentForShortPress(modifiedButton);
                        UnMapCommandOrSequenceAssignmentForLongPress(modifiedButton);
                        modifiedButton.ButtonMap.ButtonAction = ConstructCommandAction(mappedItem as LanguageCommand);
                        ButtonShortPressDisplayText = modifiedButton.ButtonMap.ButtonAction.Value + deviceName;
                        IsAssignNoneButtonEnable = true;
                        break;

                    // Same flow as the command short press, with mappedItem cast to Sequence.
                    case ButtonCommandPressActionMessage.ButtonPressAction.SequenceShortPress:
                        if (modifiedButton.ButtonMap.ButtonLongPressAction == null)
                        {
                            modifiedButton.ButtonMap.ButtonLongPressAction = modifiedButton.ButtonMap.ButtonAction;
                        }

                        UnMapCommandOrSequenceAssignmentForShortPress(modifiedButton);
                        modifiedButton.ButtonMap.ButtonAction = ConstructSequenceAction(mappedItem as Sequence);
                        // Sequence display text is the sequence name alone, without the device
                        // suffix.
                        ButtonShortPressDisplayText = (modifiedButton.ButtonMap.ButtonAction as ButtonSequenceAction).SequenceName;
                        break;

                    // Mirror of SequenceShortPress for the long press slot.
                    case ButtonCommandPressActionMessage.ButtonPressAction.SequenceLongPress:
                        if (modifiedButton.ButtonMap.ButtonAction == null)
                        {
                            modifiedButton.ButtonMap.ButtonAction = modifiedButton.ButtonMap.ButtonLongPressAction;
                        }

                        UnMapCommandOrSequenceAssignmentForLongPress(modifiedButton);
                        modifiedButton.ButtonMap.ButtonLongPressAction = ConstructSequenceAction(mappedItem as Sequence);
                        ButtonLongPressDisplayText = (modifiedButton.ButtonMap.ButtonLongPressAction as ButtonSequenceAction).SequenceName;
                        break;

                    // As with CommandBoth, only the short press holds the sequence, and Assign
                    // None is enabled.
                    case ButtonCommandPressActionMessage.ButtonPressAction.SequenceBoth:
                        UnMapCommandOrSequenceAssignmentForShortPress(modifiedButton);
                        UnMapCommandOrSequenceAssignmentForLongPress(modifiedButton);
                        modifiedButton.ButtonMap.ButtonAction = ConstructSequenceAction(mappedItem as Sequence);
                        ButtonShortPressDisplayText = (modifiedButton.ButtonMap.ButtonAction as ButtonSequenceAction).SequenceName;
                        IsAssignNoneButtonEnable = true;
                        break;
                }

                // A button with only a short action shows the same text for both presses.
                if (modifiedButton.ButtonMap.ButtonAction != null && modifiedButton.ButtonMap.ButtonLongPressAction == null)
                {
                    ButtonLongPressDisplayText = ButtonShortPressDisplayText;
                }

                // A button with only a long action shows the long text for the short press as
                // well.
                if (modifiedButton.ButtonMap.ButtonAction == null && modifiedButton.ButtonMap.ButtonLongPressAction != null)
                {
                    ButtonShortPressDisplayText = ButtonLongPressDisplayText;
                }

                // mark mappableitem as mapped
                ((IMappableItem)mappedItem).IsMapped = true;
            }
        }

        /// <summary>
        /// Unmap hard button assignment if necessary.
        /// </summary>
        /// <param name="modifiedButton">UI button to be modified.</param>
        private void UnMapCommandOrSequenceAssignmentForShortPress(UIButton modifiedButton)
        {
            // The as-cast picks out a command action; for a sequence or other action it yields
            // null.
            ButtonCommandAction oldButtonCommandAction = modifiedButton.ButtonMap.ButtonAction as ButtonCommandAction;
            if (oldButtonCommandAction != null)
            {
                // The count is asked for by command name and device, with 0L passed as the
                // sequence id.
                int commandCount = GetActionMappingCount(oldButtonCommandAction.CommandName, oldButtonCommandAction.DeviceId, 0L);

                // Only when the count is exactly 1 is the command unflagged; one that is still
                // counted more than once stays marked mapped.
                if (commandCount.Equals(1))
                {
                  UnMapCommandAssignment(oldButtonCommandAction);  
                }
            }

            ButtonSequenceAction oldButtonSequenceAction = modifiedButton.ButtonMap.ButtonAction as ButtonSequenceAction;
            if (oldButtonSequenceAction != null)
            {
                // An empty name and a null device id make this a count by sequence id alone.
                int sequenceCount = GetActionMappingCount(string.Empty, new int?(), oldButtonSequenceAction.SequenceId);

                if (sequenceCount.Equals(1))
                {
                    UnMapCommandAssignment(oldButtonSequenceAction);
                }
            }

            // The short press is cleared whatever its type, including actions that are neither
            // commands nor sequences.
            modifiedButton.ButtonMap.ButtonAction = null;
        }

        /// <summary>
        /// Unmap hard button assignment if necessary.
        /// </summary>
        /// <param name="modifiedButton">UI button to be modified.</param>
        private void UnMapCommandOrSequenceAssignmentForLongPress(UIButton modifiedButton)
        {
            // Same steps as the short press version, applied to ButtonLongPressAction.
            ButtonCommandAction oldButtonLongPressCommandAction = modifiedButton.ButtonMap.ButtonLongPressAction as ButtonCommandAction;
            if (oldButtonLongPressCommandAction != null)
            {
                int commandCount = GetActionMappingCount(oldButtonLongPressCommandAction.CommandName, oldButtonLongPressCommandAction.DeviceId, 0L);

                if (commandCount.Equals(1))
                {
                    UnMapCommandAssignment(oldButtonLongPressCommandAction);
                }
            }

            ButtonSequenceAction oldButtonLongPressSequenceAction = modifiedButton.ButtonMap.ButtonLongPressAction as ButtonSequenceAction;
            if (oldButtonLongPressSequenceAction != null)
            {
                // Counts uses of the sequence by id alone; it is unflagged only at a count of 1.
                int sequenceCount = GetActionMappingCount(string.Empty, new int?(), oldButtonLongPressSequenceAction.SequenceId);

                if (sequenceCount.Equals(1))
                {
                    UnMapCommandAssignment(oldButtonLongPressSequenceAction);
                }
            }

            // The long press is cleared whatever its type.
            modifiedButton.ButtonMap.ButtonLongPressAction = null;
        }

        /// <summary>
        /// Construct HardButton Action object to be assigned to button
        /// </summary>
        /// <param name="mappedItem">Actual command</param>
        /// <returns></returns>
        private ButtonCommandAction ConstructCommandAction(LanguageCommand mappedItem)
        {
            // Builds the action from the command's Name, DeviceId and FunctionId.
            return new ButtonCommandAction()
            {
                CommandName = mappedItem.Name,
                DeviceId = mappedItem.DeviceId,
                FunctionId = mappedItem.FunctionId
            };
        }

        /// <summary>
        /// Construct HardButton Action object to be assigned to button
        /// </summary>
        /// <param name="mappedItem">Actual sequence</param>
        /// <returns></returns>
        private ButtonSequenceAction ConstructSequenceAction(Sequence mappedItem)
        {
            // The name is copied along with the id, so the caller can show SequenceName at once.
            return new ButtonSequenceAction()
            {
                SequenceId = mappedItem.SequenceId,
                SequenceName = mappedItem.Name
            };
        }

        /// <summary>
        /// Unmap mapped command
        /// </summary>
        /// <param name="oldButtonAction">HardbuttonAction which is getting unmapped</param>
        private void UnMapCommandAssignment(AbstractButtonAction oldButtonAction)
        {
            // A sequence action gives null here and takes the else branch below.
            ButtonCommandAction oldButtonCommandAction = oldButtonAction as ButtonCommandAction;

            if (oldButtonCommandAction != null)
            {
                // Finds the first device with a non-null Id equal to the action's DeviceId; no
                // match leaves every flag as it was.
                Device device = m_Devices.Where(item => item.Id != null && item.Id.Equals(oldButtonCommandAction.DeviceId)).FirstOrDefault();
                if (device != null)
                {
                    // Command names are compared exactly, and only the first command with that
                    // name is unflagged.
                    LanguageCommand command = device.LanguageCommands.Where(c => c.Name.Equals(oldButtonCommandAction.CommandName)).FirstOrDefault();
                    if (command != null)
                    {
                        command.IsMapped = false;
                        return;
                    }
                }
            }
            else if (oldButtonAction is ButtonSequenceAction && CurrentButtonMap != null)
            {
                // The sequence is looked up in CurrentButtonMap.Sequences by id; no match leaves
                // the flags unchanged.
                Sequence sequence = CurrentButtonMap.Sequences.Where(s => s.SequenceId.Equals((oldButtonAction as ButtonSequenceAction).SequenceId)).FirstOrDefault();

                if (sequence != null)
                {
                    sequence.IsMapped = false;
                }
            }
        }

        #endregion "Device or Activity HardButton Configurations"
    }
}
