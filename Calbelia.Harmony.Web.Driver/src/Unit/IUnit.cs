using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Operation;
namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// Interface for Unit Properties.
    /// </summary>
    public interface IUnit
    {
        /// <summary>
        /// Operation related to the unit
        /// </summary>
        OperationData OperationData
        {
            // Read-only view. IExtendedUnit also allows the operation data to be set.
            get;
        }

        /// <summary>
        /// Retrieves attribute associated with a key
        /// </summary>
        /// <param name="key">key of the persistant attribute</param>
        /// <returns>Gets the Value</returns>
        string GetAttribute(string key);

        /// <summary>
        /// Retrieves vendor Id of the hardware device
        /// </summary>       
        string VendorId { get;}

        /// <summary>
        /// Retrieves product Id of the hardware device
        /// </summary> 
        string ProductId { get;}

        /// <summary>
        /// Firmware version of the hub device.  This is to determine whether RequestFwVersion has been called by the DS8000 Engine and the version has changed.
        /// If so, FirmwareVersion getter will not be called by the driver until the HubFirmware version has been set again.
        /// </summary>
        string HubFirmwareVersion
        {
            // Tracks whether the firmware version has changed since it was last set, so the driver
            // can hold off reading FirmwareVersion until it is set again.
            get;
            set;
        }

        /// <summary>
        /// Retrieves firmware version of the hardware device
        /// </summary> 
        string FirmwareVersion { get;}
        
        /// <summary>
        /// Retrieves flash Id of the hardware device
        /// </summary> 
        string FlashId { get;}

        /// <summary>
        /// Retrieves flash manufactere id of the hardware device
        /// </summary>
        string FlashMfgId { get;}
        
        /// <summary>
        /// Retrieves guid of the hardware device
        /// </summary> 
        string Guid { get;}

        /// <summary>
        /// Retrieves hardware revision of the hardware device
        /// </summary>
        string HardwareRev { get;}

        /// <summary>
        /// Retrieves name of the hardware device
        /// </summary>
        string Name { get;}

        /// <summary>
        /// Retrieves skin of the hardware device
        /// </summary>
        string Skin { get;}

        /// <summary>
        /// Retrieves firmware type of the hardware device
        /// </summary>
        FirmwareType FirmwareType { get;}

        /// <summary>
        /// Retrieves architecture of the hardware device
        /// </summary>
        string Architecture { get;}

        /// <summary>
        /// Retrieves true if hardware device is a member of a whole house configuration 
        /// and has been discovered as such.
        /// </summary>
        bool IsMemberWebRemote { get; }

        /// <summary>
        /// Retrieves properties of the hardware device
        /// </summary>
        Dictionary<string, string> Properties
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves properties of the hardware device
        /// </summary>
        List<IDictionary<string, string>> ListOfProperties
        {
            get;
            set;
        }
    }
}
