/*
 * Decides whether a device save may go ahead from the current add-device step.
 * IsValidSaveOperation allows the save outright when the product lacks the activity-based remote
 * capability. Otherwise ValidateForActivityBasedRemote derives the step's name from the view
 * model's type name and applies one rule per step. Those rules read the account's country, the
 * stored add-device flow path and the stored language command selection from global state, and
 * CheckNotDiscrete chooses between the two rules of the input collection step.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// This is a static Device Save operation Validator class.
    /// </summary>
    public static class DeviceSaveOperationValidator
    {
        /// <summary>
        /// Resolve ViewName
        /// </summary>
        /// <param name="model">view model</param>
        /// <returns></returns>
        public static string ResolveViewName(ViewModel model)
        {
            // The name is cut at the first case-insensitive "Model", so
            // DeviceConfirmationUserControlModel gives DeviceConfirmationUserControl. The type
            // name must contain "Model": otherwise IndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            var modelName = model.GetType().Name;
            return modelName.Substring(0, modelName.IndexOf("Model", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Check weather it is a valid save operation for device.
        /// </summary>
        /// <param name="viewModel">view model</param>
        /// <param name="device">device</param>
        /// <returns></returns>
        public static bool IsValidSaveOperation(ViewModel viewModel, Data.Web.Device device)
        {
            // This short-circuits, so without the capability the per-view checks never run and the
            // result is true.
            return !GlobalState.Product.HasCapability(SupportedCapability.ActivityBasedRemote, false) || ValidateForActivityBasedRemote(viewModel, device);
        }

        /// <summary>
        /// Validate for activity based remote
        /// </summary>
        /// <param name="viewModel">view model</param>
        /// <param name="device">device</param>
        /// <returns></returns>
        public static bool ValidateForActivityBasedRemote(ViewModel viewModel, Data.Web.Device device)
        {
            string viewName = ResolveViewName(viewModel);
            bool result = false;

            var account = GlobalState.Account;
            // A view name not listed here falls to the default case and blocks the save.
            switch (viewName)
            {
                case "DeviceConfirmationUserControl":
                    result = !device.IsScartCableSupported; break;

                case "CollectInputsView":
                    // For a non-discrete input feature, the save is blocked while the power/reset
                    // question for its input type or the scart question for the account's country
                    // still applies. For a discrete feature, it is blocked while language commands
                    // are selected, and a missing or empty selection allows it.
                    if (CheckNotDiscrete(device))
                    {
                        result = !((device.InputFeature != null && DeviceOperationHelper.IsPowerResetQuestionApplicable(device.InputFeature.InputType)) ||
                        ScartCableInfoProvider.IsScartQuestionApplicable(device, account.Properties.CountryType));
                    }
                    else
                    {
                        var selectedCommands = GlobalState.GetValue<List<CommandToLearn>>("/temp/selectedLanguageCommands");
                        result = !(selectedCommands != null && selectedCommands.Count > 0);
                    }

                    break;

                case "CollectScartCableInputView":
                    // Blocked only when the stored flow path is AccessoryTyped.
                    result = viewModel.State.Global.GetState<DeviceFlow>("temp/adddevice/adddeviceflowpath") != DeviceFlow.AccessoryTyped;
                    break;

                case "PowerAndResetView":
                    var flow = viewModel.State.Global.GetState<DeviceFlow>("temp/adddevice/adddeviceflowpath");
                    result = !(ScartCableInfoProvider.IsScartQuestionApplicable(device, account.Properties.CountryType) ||
                             (flow == (DeviceFlow.AccessoryTyped)));
                    break;

                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Check weather not discrete
        /// </summary>
        /// <param name="device">device</param>
        /// <returns></returns>
        public static bool CheckNotDiscrete(Data.Web.Device device)
        {
            // A device without an input feature counts as not discrete, as do MenuDiscrete and
            // MultiMethod features; only InputType.Discrete makes this false.
            return (device.InputFeature == null) || (device.InputFeature.InputType != InputType.Discrete);
        }
    }
}
