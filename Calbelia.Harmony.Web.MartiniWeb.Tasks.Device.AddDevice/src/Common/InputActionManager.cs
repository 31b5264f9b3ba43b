/*
 * Converts the input entries built in the UI into the data model's UserInput list and its IR
 * actions. SetInputActionsToInput picks a builder by the feature's input type, and each builder
 * turns every UI entry into a UserInput through CreateUserInputs before attaching actions. Those
 * actions are either one action resolved from the entry's action type plus the entry's actions
 * after its first, or, for menu-discrete features, IR presses looked up among language commands by
 * command name or by the digits of the entry's index. UpdatePseudoDiscreteInputs separately
 * rebuilds one UI entry's actions as a press of a neighbouring input followed by InputNext
 * presses.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Calbelia.Harmony.Web.Data.Web;

using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    /// <summary>
    /// This class is responsible for mapping and updating UI inputs with that of Data model. 
    /// It also contains logic for resolving actions with respect to languages and does mapping between language and Inputs.
    /// </summary>
    public static class InputActionManager
    {
        #region internalMethods

        /// <summary>
        /// Set InputActions method
        /// </summary>
        /// <param name="inputFeature">input feature to be set</param>
        /// <param name="uiSpecificInputCollection">uiInput to be set</param>
        /// <param name="languageCommands">language commands to be set</param>
        public static void SetInputActionsToInput(ref InputFeature inputFeature, System.Collections.ObjectModel.ObservableCollection<DragInputBase> uiSpecificInputCollection, System.Collections.ObjectModel.ObservableCollection<LanguageCommand> languageCommands)
        {
            // The old collection is emptied before the builder's new collection replaces it, so
            // anything still holding the old collection sees it empty.
            inputFeature.Inputs.Clear();

            // MenuDiscrete resolves each input against the language commands, Discrete and
            // MultiMethod add one resolved action plus any extra actions, and every other type
            // keeps only the extra actions.
            switch (inputFeature.InputType)
            {
                case InputType.MenuDiscrete:
                    inputFeature.Inputs = CreateInputsForMenuDiscrete(uiSpecificInputCollection, languageCommands);
                    break;

                case InputType.Discrete:
                case InputType.MultiMethod:
                    inputFeature.Inputs = CreateInputsForDiscreteAndMultiMethod(uiSpecificInputCollection);
                    break;

                default:
                    inputFeature.Inputs = CreateDefaultInputs(uiSpecificInputCollection);
                    break;
            }
        }

        /// <summary>
        /// Updates Pseudo Discrete Inputs
        /// </summary>
        /// <param name="feature">inputfeature</param>
        /// <param name="input">dragInputBase input</param>
        /// <param name="pseudoInputName">pseudo input name</param>
        public static void UpdatePseudoDiscreteInputs(InputFeature feature, ref DragInputBase input, string pseudoInputName)
        {
            // This count is taken before the lookup; feature.Inputs is not changed in this method,
            // so it also bounds the wrap-around and the number of actions added below.
            int inputCount = feature.Inputs.Count;
            UserInput pseudoInput = feature.Inputs.Where(inp => inp.InputName.Equals(pseudoInputName)).FirstOrDefault();
            input.Actions.Clear();

            int indexOfPseudoInput = -1;
            if (pseudoInput == null)
            {
                // An absent pseudo input is treated as sitting just past the end, so the input to
                // press becomes the last one.
                indexOfPseudoInput = feature.Inputs.Count;
            }
            else
            {
                indexOfPseudoInput = feature.Inputs.IndexOf(pseudoInput);
            }

            // This steps back to the preceding input and wraps around. With four inputs, a pseudo
            // input at index 0 gives 3 and one at index 2 gives 1. feature.Inputs must not be
            // empty, since both branches would then give -1.
            int inputToPressOrder = indexOfPseudoInput - 1 < 0 ? inputCount - 1 : indexOfPseudoInput - 1;
            UserInput inputToPress = feature.Inputs[inputToPressOrder];

            int order = 1;
            // First throws InvalidOperationException if the neighbouring input has no
            // IRPressAction. That action's command name also becomes the entry's own CommandName.
            input.CommandName = inputToPress.Actions.OfType<IRPressAction>().First().IRCommandName;
            input.Actions.Add(new IRPressAction { IRCommandName = input.CommandName, Order = order });
            order++;
            input.Actions.Add(new IRPressAction { IRCommandName = "InputNext", Order = order });

            // One more InputNext is added for each step back while the input just reached has
            // additional actions, wrapping as above. The check order < inputCount caps the list:
            // with four inputs it holds at most four presses, the neighbour's command and three
            // InputNext.
            while (inputToPress.HasAdditionalActions && (inputToPressOrder >= 0 || inputToPressOrder < inputCount) && order < inputCount)
            {
                order++;
                input.Actions.Add(new IRPressAction { IRCommandName = "InputNext", Order = order });
                inputToPressOrder = inputToPressOrder - 1 < 0 ? inputCount - 1 : inputToPressOrder - 1;
                inputToPress = feature.Inputs[inputToPressOrder];
            }
        }

        #endregion internalMethods

        #region populate Inputs

        /// <summary>
        /// Creates inputs for discrete and Multimethod and video input features
        /// </summary>
        /// <param name="uiSpecificInputCollection">DragInput collection</param>
        /// <returns></returns>
        private static ObservableCollection<UserInput> CreateInputsForDiscreteAndMultiMethod(ObservableCollection<DragInputBase> uiSpecificInputCollection)
        {
            var inputs = new ObservableCollection<UserInput>();
            foreach (var dragInputObject in uiSpecificInputCollection)
            {
                var input = CreateUserInputs(dragInputObject);
                // CreateUserInputs starts with an empty action list, so the resolved action comes
                // first, ahead of the extra actions appended next.
                input.Actions.Add(ResolveInputAction(input, dragInputObject));
                AddAddionalActionsToInput(input, dragInputObject);
                inputs.Add(input);
            }
            return inputs;
        }

        /// <summary>
        /// Create Inputs for MultiMethod
        /// </summary>
        /// <param name="inputFeature"> inputfeature</param>
        /// <param name="uiSpecificInputCollection">DragInputbase input collection</param>
        private static void CreateInputsForMultiMethod(InputFeature inputFeature, System.Collections.ObjectModel.ObservableCollection<DragInputBase> uiSpecificInputCollection)
        {
            // Unlike the other builders, this one appends to the feature's current Inputs instead
            // of returning a new collection, so whatever the collection already holds stays in
            // front.
            foreach (var dragInputObject in uiSpecificInputCollection)
            {
                var input = CreateUserInputs(dragInputObject);
                ResolveInputAction(input, dragInputObject);
                AddAddionalActionsToInput(input, dragInputObject);
                inputFeature.Inputs.Add(input);
            }
        }

        #endregion populate Inputs

        #region ResolveActions

        /// <summary>
        /// Resolves input action based on action  type id 
        /// </summary>
        /// <param name="input">input</param>
        /// <param name="dragableItem">uiInput</param>
        /// <returns></returns>
        private static AbstractIRAction ResolveInputAction(UserInput input, DragInputBase dragableItem)
        {
            AbstractIRAction inputAction = null;

            // The stored ActionId is read as an IRActionType, and a value matching no case leaves
            // the result null. Each case copies its own fields onto input and stamps the new
            // action with a fixed ActionId from 0 to 3.
            IRActionType actionTypeId = (IRActionType)input.ActionId;

            switch (actionTypeId)
            {
                case IRActionType.IRPressAction:
                    input.ActionName = dragableItem.CommandName;
                    input.PressDuration = dragableItem.PressDuration;
                    AbstractIRAction selectedAction = null;
                    if (dragableItem.Actions != null)
                    {
                        selectedAction = dragableItem.Actions.FirstOrDefault();
                    }

                    // The press takes the Order of the entry's first existing action, or 1 when
                    // the entry has no actions.
                    inputAction = new IRPressAction { ActionId = 0, IRCommandName = dragableItem.CommandName, Duration = dragableItem.PressDuration, Order = selectedAction == null ? 1 : selectedAction.Order };
                    break;

                case IRActionType.IRDevAction:
                    input.ActionName = dragableItem.ValueString;
                    input.StateName = dragableItem.StateName;
                    input.DevActionType = dragableItem.DevActionType;
                    input.PressDuration = dragableItem.PressDuration;
                    // For a dev action, the entry's CommandName becomes the state value, while
                    // input.ActionName takes ValueString.
                    inputAction = new IRDevAction
                    {
                        ActionId = 1,
                        DevActionType = (DevActionType)dragableItem.DevActionType,
                        StateName = dragableItem.StateName,
                        StateValue = dragableItem.CommandName,
                        Order = 1
                    };
                    break;

                case IRActionType.IRHoldAction:
                    input.ActionName = dragableItem.CommandName;
                    inputAction = new IRHoldAction { IRCommandName = dragableItem.CommandName, Order = 1, ActionId = 2 };
                    break;

                case IRActionType.IRDelayAction:
                    input.PressDuration = dragableItem.PressDuration;
                    // The entry's press duration also serves as the delay length.
                    inputAction = new IRDelayAction { Delay = dragableItem.PressDuration, Order = 1, ActionId = 3 };
                    break;
            }

            return inputAction;
        }

        /// <summary>
        /// Create additional actions for pseudo inputs
        /// </summary>
        /// <param name="input">user input</param>
        /// <param name="item">selected item DragInputBase</param>
        private static void CreateAdditionalActionsForPseudoInputs(ref UserInput input, DragInputBase item)
        {
            int order = 1;
            // Actions are sorted by Order and the lowest-ordered one is skipped; the order counter
            // only marks that first pass. For example, actions with orders 3, 1 and 2 add the
            // actions ordered 2 and 3, in that order.
            foreach (var action in item.Actions.OrderBy(action => action.Order))
            {
                if (order == 1)
                {
                    order++;
                }
                else
                {
                    input.Actions.Add(action);
                    order++;
                }
            }
        }

        #endregion ResolveActions

        #region mapLanguageAndInput

        /// <summary>
        /// Create Default Inputs
        /// </summary>
        /// <param name="uiSpecificInputCollection">selected item</param>        
        /// <returns></returns>
        private static ObservableCollection<UserInput> CreateDefaultInputs(System.Collections.ObjectModel.ObservableCollection<DragInputBase> uiSpecificInputCollection)
        {
            // No action is resolved here, so an entry contributes only its actions after the
            // first, and an entry without additional actions ends with an empty list.
            var inputs = new ObservableCollection<UserInput>();
            foreach (var dragableItem in uiSpecificInputCollection)
            {
                var input = CreateUserInputs(dragableItem);
                AddAddionalActionsToInput(input, dragableItem);
                inputs.Add(input);
            }

            return inputs;
        }

        /// <summary>
        /// Create Inputs For Menu Discrete
        /// </summary>
        /// <param name="uiSpecificInputCollection">user interface specific inputs</param>
        /// <param name="languageCommands">language commands</param>
        /// <returns></returns>
        private static ObservableCollection<UserInput> CreateInputsForMenuDiscrete(System.Collections.ObjectModel.ObservableCollection<DragInputBase> uiSpecificInputCollection, System.Collections.ObjectModel.ObservableCollection<LanguageCommand> languageCommands)
        {
            var inputs = new ObservableCollection<UserInput>();
            foreach (var dragableItem in uiSpecificInputCollection)
            {
                var input = CreateUserInputs(dragableItem);
                // This replaces the empty list from CreateUserInputs; the resolver may also set
                // input.HasAdditionalActions.
                input.Actions = ResolveInputActionsForMenuDiscrete(input, dragableItem, languageCommands);
                inputs.Add(input);
            }

            return inputs;
        }

        /// <summary>
        /// Resolves input action for Menu discrete
        /// </summary>
        /// <param name="input">user input</param>
        /// <param name="uiInput">uiInput</param>
        /// <param name="languageCommands">language commands</param>
        /// <returns></returns>
        private static ObservableCollection<AbstractIRAction> ResolveInputActionsForMenuDiscrete(UserInput input, DragInputBase uiInput, ObservableCollection<LanguageCommand> languageCommands)
        {
            var abstractActions = new ObservableCollection<AbstractIRAction>();

            // Without language commands the input gets an empty action list.
            if (languageCommands != null)
            {
                LanguageCommand selectedCommand = null;

                if (uiInput != null && !string.IsNullOrEmpty(uiInput.CommandName))
                {
                    // Entries with ActionId 0 or 2 and no additional actions are matched by
                    // command name. Every other entry, including one without a command name, is
                    // matched by its Index written as a string. Only commands with a non-empty
                    // CommandTypeId count.
                    if (uiInput.ActionId == 0 || uiInput.ActionId == 2)
                    {
                        if (!uiInput.HasAdditionalAction)
                        {
                            selectedCommand = languageCommands.FirstOrDefault(command => command.Name.Equals(uiInput.CommandName) && (!string.IsNullOrEmpty(command.CommandTypeId)));
                        }
                        else
                        {
                            selectedCommand = languageCommands.FirstOrDefault(command => command.Name.Equals(uiInput.Index.ToString()) && (!string.IsNullOrEmpty(command.CommandTypeId)));
                        }
                    }
                    else
                    {
                        selectedCommand = languageCommands.FirstOrDefault(command => command.Name.Equals(uiInput.Index.ToString()) && !string.IsNullOrEmpty(command.CommandTypeId));
                    }
                }
                else
                {
                    selectedCommand = languageCommands.FirstOrDefault(command => command.Name.Equals(uiInput.Index.ToString()) && !string.IsNullOrEmpty(command.CommandTypeId));
                }

                if (selectedCommand != null)
                {
                    // A whole match becomes a single press named after the command, with Order
                    // left unset.
                    abstractActions.Add(new IRPressAction { IRCommandName = selectedCommand.Name });
                }
                else
                {
                    // Otherwise each digit of the index is matched on its own, so Index 12 looks
                    // for commands named "1" and "2". The first command found becomes a plain
                    // press, and each later one gets Order equal to its position (2, 3, ...) and
                    // marks the input as having additional actions. Digits without a matching
                    // command are skipped, so an index with no matches gives an empty list.
                    var indexName = uiInput.Index.ToString();
                    var index = 0;
                    while (index < indexName.Length)
                    {
                        selectedCommand = languageCommands.FirstOrDefault(command => command.Name.Equals(indexName[index].ToString()) && !string.IsNullOrEmpty(command.CommandTypeId));
                        if (selectedCommand != null)
                        {
                            if (abstractActions.Count == 0)
                            {
                                abstractActions.Add(new IRPressAction { IRCommandName = selectedCommand.Name });
                            }
                            else
                            {
                                input.HasAdditionalActions = true;
                                var order = abstractActions.Count + 1;
                                abstractActions.Add(new IRPressAction { ActionId = 0, IRCommandName = selectedCommand.Name, Order = order });
                            }
                        }

                        index++;
                    }
                }
            }

            return abstractActions;
        }

        #endregion mapLanguageAndInput

        #region helpers

        /// <summary>
        /// This method is responsible for creating user input with common mapped properties.
        /// </summary>
        /// <param name="item">uiInput</param>
        /// <returns></returns>
        private static UserInput CreateUserInputs(DragInputBase item)
        {
            var input = new UserInput();
            input = new UserInput
            {
                InputName = item.Name,
                InputOrder = item.Index,
                HasAdditionalActions = item.HasAdditionalAction,
                ActionSetTypeId = item.HasAdditionalAction ? (int)ActionSetType.MultiMethodIR : (int)ActionSetType.SingleIRIRDev,
                ActionId = item.ActionId,
                IsActiveInput = item.IsActiveInput,
                Actions = new ObservableCollection<AbstractIRAction>()
            };

            return input;
        }

        /// <summary>
        /// Add addional actions to input
        /// </summary>
        /// <param name="input">user input</param>
        /// <param name="item">feature</param>
        private static void AddAddionalActionsToInput(UserInput input, DragInputBase item)
        {
            // Entries without additional actions, or with a null action list, get nothing
            // appended.
            if (item.HasAdditionalAction && item.Actions != null)
            {
                CreateAdditionalActionsForPseudoInputs(ref input, item);
            }
        }

        #endregion helpers
    }
}
