using System;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Task
{
    /// <summary>
    /// This interface is used to notify plug-in app when it has engine task to execute or query
    /// </summary>
    public interface ISimpleDummyEngineConnector
    {
        /// <summary>
        /// Retrieve attributes for device of plug-in application
        /// </summary>
        /// <param name="key">Key Attribute name of device.</param>
        /// <returns>Value for key</returns>
        string GetPlugInAttribute(string key);

        /// <summary>
        /// Return device information associated with this connector for USB detection or HID response
        /// </summary>
        /// <returns>Device information</returns>
        string DeviceInfo();

        /// <summary>
        /// Add Vendor and Product ID of device
        /// </summary>
        /// <param name="vendorId">Vendor id of device</param>
        /// <param name="productId">Product Id of device</param>
        void AddSupportedUsbDevice(int vendorId, int productId);

        /// <summary>
        /// Executes engine command
        /// </summary>
        /// <param name="command">Command to be executed by plug-in app.</param>
        void ExecuteCommand(SimpleDummyEngineCommand command);

        /// <summary>
        /// Send query command
        /// </summary>
        /// <param name="command">Query command for plug-in device.</param>
        void QueryCommand(SimpleDummyEngineCommand command);

        /// <summary>
        /// Stops a command that was started earlier through ExecuteCommand or QueryCommand.
        /// </summary>
        void CancelCommand(SimpleDummyEngineCommand command);

        /// <summary>
        /// Returns whether the plug-in started. Call it before sending any commands.
        /// </summary>
        bool InitPlugIn();

        /// <summary>
        /// Returns the plug-in version as text.
        /// </summary>
        string VersionOfPlugIn();
    }
}
