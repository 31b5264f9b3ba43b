/*
 * Static helpers that the emulator and keypad customization controls call from their drag-drop
 * handlers. The caller keeps the button that DragOver returns and passes it back as
 * currentDropTarget on the next call, so only one button shows hover state at a time. On drop, a
 * new action is built from the dragged command or sequence and replaces the target button's
 * action. The target is then re-selected in the view model. Buttons that are not droppable are
 * never changed.
 */
using C1.Silverlight;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Models
{
    public class EmulatorDragDrop
    {
        /// <summary>
        /// Returns the new target only if it is droppable, otherwise null, so a drag over a
        /// non-droppable button clears the caller's stored target.
        /// </summary>
        public static UIButton DragOver(UIButton currentDropTarget, UIButton newDropTarget, MolsonEmulatorUserControlModel viewModel)
        {
            UIButton dropTarget = null;
            // Leave runs before enter, so when current and new are the same button it ends in the
            // mouse-enter state rather than left.
            if (currentDropTarget != null)
            {
                viewModel.OnButtonLeave(currentDropTarget);
            }

            if ((newDropTarget != null) && (newDropTarget.IsDroppable))
            {
                dropTarget = newDropTarget;

                viewModel.SetButtonEmulatorState(newDropTarget, EmulatorButtonStates.MouseEnter); 
            }

            return dropTarget;
        }

        public static void DragDrop(LanguageCommand command, UIButton dropTarget, MolsonEmulatorUserControlModel viewModel)
        {
            if ((dropTarget != null) && (dropTarget.IsDroppable))
            {
                // Copies the command's name and device and function ids into a fresh action, which
                // replaces whatever action the button held.
                ButtonCommandAction lcbma = new ButtonCommandAction();
                lcbma.CommandName = command.Name;
                lcbma.DeviceId    = command.DeviceId;
                lcbma.FunctionId = command.FunctionId;
                dropTarget.ButtonMap.ButtonAction = lcbma;

                // SD-DTD 01: customization presentation issues
                viewModel.SelectedUIButton = null;
                // Clearing first makes this a change from null. A selection setter that only
                // reacts to changes, as the keypad model's does, still fires when a drop lands on
                // the already selected button.
                viewModel.SelectedUIButton = dropTarget;
                viewModel.SetButtonEmulatorState(dropTarget, EmulatorButtonStates.Focus);
            }
        }

        public static void DragDrop(Sequence sequence, UIButton dropTarget, MolsonEmulatorUserControlModel viewModel)
        {
            if ((dropTarget != null) && (dropTarget.IsDroppable))
            {
                // A sequence drop stores only the sequence's id and name, not a command's device
                // or function.
                ButtonSequenceAction sequenceAction = new ButtonSequenceAction();
                sequenceAction.SequenceId = sequence.SequenceId;
                sequenceAction.SequenceName = sequence.Name;
                dropTarget.ButtonMap.ButtonAction = sequenceAction;

                // SD-DTD 01: customization presentation issues
                viewModel.SelectedUIButton = null;
                viewModel.SelectedUIButton = dropTarget;
                viewModel.SetButtonEmulatorState(dropTarget, EmulatorButtonStates.Focus);
            }
        }

        /// <summary>
        /// Does nothing when no target was stored, for example when DragOver last returned null.
        /// </summary>
        public static void DragLeave(UIButton uiButton, MolsonEmulatorUserControlModel viewModel)
        {
            if (uiButton != null)
            {
                viewModel.OnButtonLeave(uiButton);
            }
        }

        /// <summary>
        /// Returns newDropTarget when it is droppable, otherwise null. No hover state is set on
        /// either button.
        /// </summary>
        public static KeypadButton DragOver(KeypadButton currentDropTarget, KeypadButton newDropTarget, RavenswoodKeypadCustomizationUserControlModel viewModel)
        {
            KeypadButton _temp = null;

            if ((newDropTarget != null) && (newDropTarget.IsDroppable))
                _temp = newDropTarget;

            return _temp;
        }

        public static void DragDrop(LanguageCommand command, KeypadButton dropTarget, RavenswoodKeypadCustomizationUserControlModel viewModel)
        {
            if ((dropTarget != null) && (dropTarget.IsDroppable))
            {
                var lcbma = new ButtonCommandAction();
                lcbma.CommandName = command.Name;
                lcbma.DeviceId = command.DeviceId;
                lcbma.FunctionId = command.FunctionId;
                dropTarget.ButtonMap.ButtonAction = lcbma;
                // The keypad variant also records the command's transport type on the button.
                dropTarget.CommandTransportType = command.TransportType;

                // Clearing first forces SelectedKeypadButton to raise a change even when the same
                // button is dropped on again, because its setter skips equal values.
                viewModel.SelectedKeypadButton = null;
                viewModel.SelectedKeypadButton = dropTarget;
            }
        }
    }

}
