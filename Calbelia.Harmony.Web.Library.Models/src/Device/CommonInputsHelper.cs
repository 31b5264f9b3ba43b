/*
 * Derives device input lists from a device's language commands. A command counts as an input when
 * its name begins with "Input" and is not on a fixed ignore list. The rest of the name, trimmed
 * and respelled through CommonInputGenerator's catalogue, becomes the input name. ExtractInputList
 * returns these names and ExtractInputCommandList returns the matching commands, using identical
 * tests. SortCommands copies a command collection, adds learned commands from the state's command
 * store that are missing by name, and sorts the result by name. The other methods answer yes-or-no
 * questions about device types, capabilities and input-cycling commands.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    #region Classes

    public class CommonInputsHelper
    {
        /// <summary>
        /// The prefix that marks a command as an input; it is stripped from the command name to get
        /// the input name.
        /// </summary>
        private const string Input = "Input";

        /// <summary>
        /// Command names that start with the prefix but are not inputs themselves. They are matched
        /// exactly and case-sensitively, so "inputnext" is not excluded by the "InputNext" entry.
        /// </summary>
        private static readonly ObservableCollection<string> m_RestrictedInputs;

        static CommonInputsHelper()
        {
            var inputIgnoreList = new ObservableCollection<string>
                {
                    "InputNext", 
                    "Input Next",
                    "InputPrevious",
                    "InputDown",
                    "InputUp",
                    "InputStart",
                    "InputTvVideo",
                    "InputTvVcr",
                    "InputFinish",
                    "InputRight",
                    "InputLeft",
                    "InputAB"
                };

            m_RestrictedInputs = inputIgnoreList;
        }

        /// <summary>
        /// Exposes the shared collection itself, so anything a caller adds or removes changes the
        /// filtering for all later extractions.
        /// </summary>
        public static ObservableCollection<string> RestrictedInputs
        {
            get {
                return m_RestrictedInputs;
            }
        }

        /// <summary>
        /// A null argument gives an empty collection. A command whose Name is null throws at
        /// StartsWith.
        /// </summary>
        public static ObservableCollection<string> ExtractInputList(ObservableCollection<LanguageCommand> languageCommands)
        {
            var inputList = new ObservableCollection<string>();

            if (languageCommands != null)
            {
                foreach (var cmd in languageCommands)
                {
                    var inputName = cmd.Name;

                    if (inputName.StartsWith(Input) && !RestrictedInputs.Contains(inputName))
                    {
                        // Worked case: "InputHDMI1" becomes "HDMI1", and the reconcile step then
                        // turns it into "Hdmi1". A bare "Input" becomes an empty name and is
                        // skipped by the check below.
                        inputName = inputName.Substring(Input.Length).Trim();
                        inputName = CommonInputGenerator.ReconcileDefaultInputsToCommonInputs(inputName);
                        if (!string.IsNullOrEmpty(inputName))
                        {
                            inputList.Add(inputName);
                        }
                    }
                }
            }

            return inputList;
        }

        /// <summary>
        /// Runs the same tests as ExtractInputList but keeps the original command objects, so for
        /// the same argument the two results line up index by index.
        /// </summary>
        public static ObservableCollection<LanguageCommand> ExtractInputCommandList(ObservableCollection<LanguageCommand> languageCommands)
        {
            var commandList = new ObservableCollection<LanguageCommand>();

            if (languageCommands != null)
            {
                foreach (var cmd in languageCommands)
                {
                    var inputName = cmd.Name;

                    if (inputName.StartsWith(Input) && !RestrictedInputs.Contains(inputName))
                    {
                        inputName = inputName.Substring(Input.Length).Trim();
                        inputName = CommonInputGenerator.ReconcileDefaultInputsToCommonInputs(inputName);
                        if (!string.IsNullOrEmpty(inputName))
                        {
                            commandList.Add(cmd);
                        }
                    }
                }
            }

            return commandList;
        }

        /// <summary>
        /// Adds to the given collection in place; the added commands carry only a Name. A null
        /// collection is replaced only when at least one learned command exists, so null comes back
        /// when there are none.
        /// </summary>
        private static ObservableCollection<LanguageCommand> MergeAnyTaughtCommand(ObservableCollection<LanguageCommand> result, StateList state)
        {
            var learnedCommands = StoreFactory<CommandStore>.GetStore(state).GetLearnedCommands();

            if (learnedCommands != null)
            {
                foreach (var command in learnedCommands)
                {
                    if (result == null)
                    {
                        result = new ObservableCollection<LanguageCommand>();
                    }

                    // Names are compared exactly. Because each added command joins the collection,
                    // a name repeated among the learned commands is added only once. For example,
                    // a collection holding Power and Mute, merged with learned Mute and Eject,
                    // gains only Eject.
                    var matchingResult = result.Where(r => r.Name.Equals(command.Name));

                    if (matchingResult == null || matchingResult.Count() == 0)
                    {
                        result.Add(new LanguageCommand{ Name = command.Name });
                    }
                }
            }            
            return result;
        }
        
        public static bool CheckPrivateDeviceTypeHasInputs(DeviceType deviceType)
        {
            return DeviceTypeToRolesUtility.PrivateDeviceHasInputs(deviceType);
        }

        public static bool CheckPrivateDeviceTypeIsDisplayDevice(DeviceType deviceType)
        {
            // Unlike the check above, which goes through a static call, the role check needs an
            // instance of the utility.
            var d2r = new DeviceTypeToRolesUtility();
            return d2r.DeviceTypeHasRole(deviceType, ActivityRole.Display);
        }

        public static bool DeviceHasInputs(Data.Web.Device device)
        {
            var hasInput = false;
            // Without this guard, a device with no capability list would throw; it reports false
            // instead. A null device still throws.
            if ((device.DeviceCapabilitiesWithPriority != null) && (device.DeviceCapabilitiesWithPriority.Count > 0))
            {
                foreach (var c in device.DeviceCapabilitiesWithPriority)
                {
                    if (c.DeviceCapability == DeviceCapabilityType.CanDoInput)
                    {
                        hasInput = true;
                        break;
                    }
                }
            }

            return hasInput;
        }

        public static bool HasInputNext(ObservableCollection<LanguageCommand> languageCommands)
        {
            if (languageCommands == null || languageCommands.Count == 0)
            {
                return false;
            }
            // This is a prefix test, so a name such as "InputNextSource" also counts, in both the
            // spaced and unspaced spellings.
            return languageCommands.Where(command => command.Name.StartsWith("Input Next") || command.Name.StartsWith("InputNext")).Any();
        }

        /// <summary>
        /// The commands in a new collection, with those taught to the device being set up (the
        /// state's command store's learned commands), in the order of their names, for the lists
        /// the user picks commands from.
        /// </summary>
        public static ObservableCollection<LanguageCommand> SortCommands(ObservableCollection<LanguageCommand> languageCommands, StateList state)
        {
            // The argument is copied before merging, so the caller's collection is not changed.
            // Because the copy is never null, the merge never returns null here. OrderBy is
            // stable, so commands with equal names keep their relative order.
            return new ObservableCollection<LanguageCommand>(MergeAnyTaughtCommand(new ObservableCollection<LanguageCommand>(languageCommands), state).OrderBy(command => command.Name));
        }
    }

    #endregion
}
