using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// This interface represents extended unit which combines unit properties and DS7000 engine specific attributes
    /// </summary>
    public interface IExtendedUnit
    {
        /// <summary>
        /// Unit Model Id of the extended unit
        /// </summary>
        UnitModel UnitModel
        {
            get;
        }

        /// <summary>
        /// Unit Identifier of the extended unit
        /// </summary>
        UnitIdentifier UnitIdentifier
        {
            get;
        }

        /// <summary>
        /// Operation related to the unit
        /// </summary>
        OperationData OperationData
        {
            get;
            set;
        }

        /// <summary>
        /// Error message incase of Unit initialization failure, this should be accessed only when unit is Initialization failed
        /// </summary>
        string InitializationErrorMessage
        {
            // Only meaningful after IsInitializationFailed returns true.
            get;
        }

        /// <summary>
        /// Method to check if extended unit is new
        /// </summary>
        /// <returns>Boolean value, true if new, else false</returns>
        bool IsNew();

        /// <summary>
        /// Method to check if unit is initialized
        /// </summary>
        /// <returns>Boolean value, true if unit is initialized, else false</returns>
        bool IsInitialized();

        /// <summary>
        /// Method to check if unit is initialized failed
        /// </summary>
        /// <returns>Boolean value</returns>
        bool IsInitializationFailed();

        /// <summary>
        /// Method to start intialization of the unit
        /// </summary>
        void StartInitialization();
        
        /// <summary>
        /// Method to end the intialization of the unit
        /// </summary>
        /// <param name="success">If initialization was successful</param>
        /// <param name="currentOperation">Current operation that is in progress for this unit.</param>
        void FinishInitialization(bool success, OperationBase currentOperation);
        
        /// <summary>
        /// Method to stop and clean up the unit
        /// </summary>
        void Terminate();
        
        /// <summary>
        /// Method to reset the unit
        /// </summary>
        /// <param name="unitIdentifier">End point address of the unit</param>
        void Reset(UnitIdentifier unitIdentifier);

        /// <summary>
        /// Collection of rom templates
        /// </summary>
        ICollection<RomTemplate> Templates { get;}

        /// <summary>
        /// Method to set templates for unit
        /// </summary>
        /// <param name="templates">Collection of templates</param>
        void SetTemplates(ICollection<RomTemplate> templates);

        /// <summary>
        /// Method get a template
        /// </summary>
        /// <param name="name">Template name</param>
        /// <returns>Template string</returns>
        string GetTemplate(string name);

        /// <summary>
        /// Method to add attributes of unit
        /// </summary>
        /// <param name="key">Attribute key</param>
        /// <param name="value">Attribute value</param>
        void AddAttribute(string key, string value);

        /// <summary>
        /// Method to get the vlaue for a key, specified by the user 
        /// </summary>
        /// <param name="key">Attribute key</param>
        /// <returns>Value Associated with the key</returns>
        string GetAttribute(string key);

        /// <summary>
        /// Method to delete an attribute for a key specified by the user
        /// </summary>
        /// <param name="key">Attribute key</param>
        /// <returns>Boolean value,  true if attribute is removed, else false</returns>
        bool RemoveAttribute(string key);

        /// <summary>
        /// Method to check if a key is present in the existing attributes
        /// </summary>
        /// <param name="key">Attribute key</param>
        /// <returns>Boolean value</returns>
        bool AttributeContainsKey(string key);

        /// <summary>
        /// Method to refresh all the attributes
        /// </summary>
        void RefreshAttributes();

        /// <summary>
        /// Method to add task for the unit
        /// </summary>
        /// <param name="task">Unit interaction task</param>
        void AddTask(ITask task);

        /// <summary>
        /// Plug-in ID for the unit associated to the extended unit
        /// </summary>
        string DeviceId
        {
            get;
        }

        /// <summary>
        /// Connector associated with the unit
        /// </summary>
        ISimpleDummyEngineConnector Connector
        {
            get;
        }

        /// <summary>
        /// Vendor Id of the unit associated with the extended unit
        /// </summary>
        string VendorId
        {
            get;
        }

        /// <summary>
        /// Product ID of the unit associated with the extended unit
        /// </summary>
        string ProductId
        {
            get;
        }

        /// <summary>
        /// Request packet size of the unit associated with the extended unit
        /// </summary>
        int RequestPacketSize
        {
            // Packet sizes are settable, so packet sizing follows the values set on the unit.
            get;
            set;
        }

        /// <summary>
        /// Response packet size of the unit associated with the extended unit
        /// </summary>
        int ResponsePacketSize
        {
            get;
            set;
        }

        /// <summary>
        /// Firmware Version of the unit associated with the extended unit
        /// </summary>
        string FirmwareVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Flash Id of the unit associated with the extended unit
        /// </summary>
        string FlashId
        {
            get;
            set;
        }

        /// <summary>
        /// Flash manufacturer Id of the unit associated with the extended unit
        /// </summary>
        string FlashMfgId
        {
            get;
            set;
        }

        /// <summary>
        /// Guid of the unit associated with the extended unit
        /// </summary>
        string Guid
        {
            get;
            set;
        }

        /// <summary>
        /// Hardware reversion associated with the extended unit
        /// </summary>
        string HardwareRev
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the extended/associated unit
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Skin associated with the extended/associated unit
        /// </summary>
        string Skin
        {
            get;
            set;
        }

        /// <summary>
        /// Firmware type associated with the extended/associated unit
        /// </summary>
        FirmwareType FirmwareType
        {
            get;
            set;
        }

        /// <summary>
        ///  Architecture type of the extended/associated unit
        /// </summary>
        string Architecture
        {
            get;
            set;
        }

        /// <summary>
        /// Property associated with the extended/associated unit
        /// </summary>
        Dictionary<string, string> Properties
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves operation related to the unit
        /// </summary>
        List<IDictionary<string, string>> ListOfProperties
        {
            // A list of property sets, alongside the single Properties dictionary.
            get;
            set;
        }
    }
}
