/*
 * Builds the power feature for a device from its language commands. The collection overload scans
 * for toggle, on and off commands and picks a power method from what it found. It then creates the
 * feature through the string overload and adds one IR press per chosen command to the matching
 * action list. GetPowerTypeId maps the same method names to a PowerType without building a
 * feature.
 */
using System.Collections.ObjectModel;

using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    /// <summary>
    /// This is a helper class for PowerFeature.
    /// </summary>
    public class UserPowerFeatureHelper
    {
        #region static methods for helpers

        /// <summary>
        /// Get collection of power action.
        /// </summary>
        /// <param name="InputMenuCommands">InputMenuCommands</param>
        /// <returns></returns>
        public static PowerFeature GetPowerFeature(ObservableCollection<LanguageCommand> InputMenuCommands)
        {
            LanguageCommand powerToggleCommand = null;
            LanguageCommand powerOnCommand = null;
            LanguageCommand powerOffCommand = null;
            PowerFeature feature = null;

            // A null collection is treated like one without power commands, which leads to a
            // manual feature.
            if (InputMenuCommands != null)
            {
                foreach (LanguageCommand command in InputMenuCommands)
                {
                    // When several commands share a type, the last one in the collection wins.
                    switch (command.CommandType)
                    {
                        case CommandTypes.PowerToggle:
                            powerToggleCommand = command;
                            break;

                        case CommandTypes.PowerOn:
                            powerOnCommand = command;
                            break;

                        case CommandTypes.PowerOff:
                            powerOffCommand = command;
                            break;
                    }
                }
            }

            // If we have PowerToggle use it.
            if (powerToggleCommand != null)
            {
                // Toggle takes priority: when a toggle command exists, any on and off commands
                // found are not added to the feature.
                feature = GetPowerFeature("Toggle");
                feature.PowerToggleActions.Add(new IRPressAction { IRCommandName = powerToggleCommand.Name });
            }

            // If we don't have a PowerToggle, and we have a PowerOn and a PowerOff, then build a Discrete.
            else if (powerOnCommand != null && powerOffCommand != null)
            {
                feature = GetPowerFeature("Discrete");
                feature.PowerOnActions.Add(new IRPressAction { IRCommandName = powerOnCommand.Name });
                feature.PowerOffActions.Add(new IRPressAction { IRCommandName = powerOffCommand.Name });
            }

            // If we have a PowerOn but not a PowerOff, use it.
            else if (powerOnCommand != null)
            {
                feature = GetPowerFeature("On");
                feature.PowerOnActions.Add(new IRPressAction { IRCommandName = powerOnCommand.Name });
            }

            // If we have a PowerOff, use it.
            else if (powerOffCommand != null)
            {
                feature = GetPowerFeature("Off");
                feature.PowerOffActions.Add(new IRPressAction { IRCommandName = powerOffCommand.Name });
            }

            // This is reached only when no power command was found, so none of the branches above
            // created a feature and feature is still null here.
            if ((powerToggleCommand == null) && (powerOnCommand == null) && (powerOffCommand == null))
            {
                feature = GetPowerFeature("Manual");
            }

            var globalLanguageVersionId = GlobalState.GetValue<GlobalLanguageVersionId>("temp/globalLanguageVersionId");

            // The same delay is set whatever the power type.
            feature.PowerOnDelay = 3500;
            return feature;
        }

        /// <summary>
        /// Gets PowerFeature for (Toggle/Discrete/Manual/PowerOff/PowerOn) methodType.
        /// </summary>
        /// <param name="powerMethodType">Toggle/Discrete/Manual/PowerOff/PowerOn</param>
        /// <returns></returns>
        public static PowerFeature GetPowerFeature(string powerMethodType)
        {
            PowerFeature feature = new PowerFeature();
            // Names are matched case-sensitively, and an unrecognised name leaves PowerTypeId as a
            // new PowerFeature holds it.
            switch (powerMethodType)
            {
                case "Toggle":
                    feature.PowerTypeId = PowerType.Toggle;
                    break;
                case "Discrete":
                    feature.PowerTypeId = PowerType.Discrete;
                    break;
                case "Manual":
                    feature.PowerTypeId = PowerType.Manual;
                    break;
                case "On":
                    feature.PowerTypeId = PowerType.PowerOn;
                    break;
                case "Off":
                    feature.PowerTypeId = PowerType.PowerOff;
                    break;
            }

            return feature;
        }

        /// <summary>
        /// Gets power type for (Toggle/Discrete/Manual/PowerOff/PowerOn) methodType.
        /// </summary>
        /// <param name="powerMethodType">Toggle/Discrete/Manual/PowerOff/PowerOn</param>
        /// <returns></returns>
        public static PowerType GetPowerTypeId(string powerMethodType)
        {
            // Unlike the overload above, unknown names map explicitly to PowerType.None. Matching
            // is case-sensitive, so "toggle" also gives None.
            switch (powerMethodType)
            {
                case "Toggle":
                    return PowerType.Toggle;
                case "Discrete":
                    return PowerType.Discrete;
                case "Manual":
                    return PowerType.Manual;
                case "On":
                    return PowerType.PowerOn;
                case "Off":
                    return PowerType.PowerOff;
                default:
                    return PowerType.None;
            }
        }

        #endregion static methods for helpers
    }
}
