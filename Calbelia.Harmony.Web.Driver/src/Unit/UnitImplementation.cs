/*
 * Holds the state of one connected unit: its identifier, the model parsed from device information,
 * packet sizes, a string attribute map, templates, a task manager and an initialization status.
 * Construction calls Reset, which fills the UnitModel and reads the report lengths from the
 * identifier's device attributes. A run of initialization calls StartInitialization and then
 * FinishInitialization; on success, the operation's "guid" buffer is stored as an attribute and
 * RefreshAttributes copies the known attribute keys into the model and the guid. The IUnit members
 * read through the IExtendedUnit implementations, so both views share the same state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// Both interfaces are implemented explicitly, so most members can be reached only through an
    /// IExtendedUnit or IUnit reference. The public members are the constructors, SetTaskManager,
    /// RefreshAttributes, Reset, IsMemberWebRemote and HubFirmwareVersion.
    /// </summary>
    public sealed class UnitImplementation : IExtendedUnit, IUnit
    {
        /// <summary>
        /// m_Status starts at its default of zero, which is New. StartInitialization sets
        /// Initializing, FinishInitialization moves it to Initialized or InitializeFailed, and
        /// Terminate sets Terminated from any state. Only New, Initialized and InitializeFailed
        /// have query methods.
        /// </summary>
        private const int ConstantStatusNew = 0;
        private const int ConstantStatusInitializing = 1;
        private const int ConstantStatusInitialized = 2;
        private const int ConstantStatusInitializeFailed = 3;
        private const int ConstantStatusTerminated = 4;
        private const string ConstantUnitPrefix = "unit::";
        private const string ConstantGuid = "guid";

        private UnitIdentifier m_UnitIdentifier;
        private OperationData m_OperationData;
        private ICollection<RomTemplate> m_Templates;
        private int m_TryInitializationCounter;
        private TaskManager m_TaskManager;
        private int m_Status;        
        private string m_InitializationErrorMessage;
        private UnitModel m_UnitModel;
        private string m_Guid;
        private ISimpleDummyEngineConnector m_SDEConnector;
        private int m_RequestPacketSize;
        private int m_ResponsePacketSize;

        #region IExtendedUnit Members

        UnitIdentifier IExtendedUnit.UnitIdentifier
        {
            get { return m_UnitIdentifier; }
        }

        OperationData IExtendedUnit.OperationData
        {
            get { return m_OperationData; }
            set { m_OperationData = value; }
        }

        ICollection<RomTemplate> IExtendedUnit.Templates
        {
            get { return m_Templates; }
        }

        void IExtendedUnit.SetTemplates(ICollection<RomTemplate> templates)
        {
            m_Templates = templates;
        }

        public void SetTaskManager(TaskManager taskManager)
        {
            m_TaskManager = taskManager;
        }

        #endregion

        #region Unit

        /// <summary>
        /// Raw key/value strings about the unit, written by AddAttribute and FinishInitialization.
        /// RefreshAttributes is what copies the known keys from here into UnitModel and m_Guid.
        /// </summary>
        private Dictionary<string, string> m_Attributes = new Dictionary<string, string>();

        /// <summary>
        /// The connector may be null, and the one-argument constructor passes null. The model must
        /// be created before Reset, because Reset parses device information into it.
        /// </summary>
        public UnitImplementation(UnitIdentifier unitIdentifier, ISimpleDummyEngineConnector connector)
        {
            m_SDEConnector = connector;
            m_UnitModel = new UnitModel();
            this.m_OperationData = new OperationData();
            this.Reset(unitIdentifier);
        }


        public UnitImplementation(UnitIdentifier unitIdentifier)
            : this(unitIdentifier,null)
        {
        }

        #endregion

        #region Initialization Statuses

        bool IExtendedUnit.IsNew()
        {
            return (m_Status == ConstantStatusNew);
        }

        bool IExtendedUnit.IsInitialized()
        {
            return (m_Status == ConstantStatusInitialized);
        }

        bool IExtendedUnit.IsInitializationFailed()
        {
            return (m_Status == ConstantStatusInitializeFailed);
        }

        /// <summary>
        /// Each call counts one more attempt. A TaskManager is created only when none was supplied,
        /// so a retried initialization keeps the same manager and the tasks already added to it.
        /// </summary>
        void IExtendedUnit.StartInitialization()
        {
            m_Status = ConstantStatusInitializing;
            m_TryInitializationCounter++;

            if (m_TaskManager == null)
            {
                m_TaskManager = new TaskManager();
            }
        }

        string IExtendedUnit.InitializationErrorMessage
        {
            get
            {
                return m_InitializationErrorMessage;
            }
        }

        /// <summary>
        /// currentOperation is used on both branches, so it must not be null. On success the "guid"
        /// buffer, if the operation produced one, is stored before RefreshAttributes so that it
        /// reaches m_Guid. The status changes only after the refresh finishes, so if the refresh
        /// throws, the status keeps its earlier value.
        /// </summary>
        void IExtendedUnit.FinishInitialization(bool success, OperationBase currentOperation)
        {
            if (success)
            {
                StringBuilder stringBuilder = currentOperation.GetBuffer(ConstantGuid);
                
                if (stringBuilder != null)
                {
                    m_Attributes[ConstantGuid] = stringBuilder.ToString();
                }
                RefreshAttributes();
                m_Status = ConstantStatusInitialized;
               
            }
            else
            {
                m_Status = ConstantStatusInitializeFailed;
                // A later success does not clear this text, so it keeps the message from the last
                // failed attempt.
                m_InitializationErrorMessage = currentOperation.BuildMessageFromAllErrors();               
            }
        }


        void IExtendedUnit.Terminate()
        {
            m_Status = ConstantStatusTerminated;
        }

        #endregion

        #region Storing Attributes

        /// <summary>
        /// Every key group is optional. A key that is absent leaves the matching model value
        /// untouched, so values set earlier by Reset or by the setters survive a refresh.
        /// </summary>
        public void RefreshAttributes()
        {
            // A combined "fw_ver" takes precedence over the split parts. For example, with only
            // "fw_ver_major" = "4", the minor part defaults to "0" and GetFirmwareVersion("4",
            // "0") builds the value.
            if (m_Attributes.ContainsKey("fw_ver"))
            {
                m_UnitModel.FirmwareVersion = m_Attributes["fw_ver"];
            }
            else if (m_Attributes.ContainsKey("fw_ver_major"))
            {
                string firmwareMajor = m_Attributes["fw_ver_major"];
                string firmwareMinor = "0";

                if (m_Attributes.ContainsKey("fw_ver_minor"))
                {
                    firmwareMinor = m_Attributes["fw_ver_minor"];
                }
                m_UnitModel.FirmwareVersion = UnitModel.GetFirmwareVersion(firmwareMajor, firmwareMinor);
            }

            // Hardware follows the same precedence, but the single "hw_ver" value also passes
            // through GetHardwareRev instead of being stored as is.
            if (m_Attributes.ContainsKey("hw_ver"))
            {
                m_UnitModel.HardwareRevision = UnitModel.GetHardwareRev(m_Attributes["hw_ver"]);
            }
            else if (m_Attributes.ContainsKey("hw_ver_major"))
            {
                string hardwareMajor = m_Attributes["hw_ver_major"];
                string hardwareMinor = "0";
                if (m_Attributes.ContainsKey("hw_ver_minor"))
                {
                    hardwareMinor = m_Attributes["hw_ver_minor"];
                }
                m_UnitModel.HardwareRevision = UnitModel.GetHardwareRev(hardwareMajor, hardwareMinor);
            }

            if (m_Attributes.ContainsKey("skin"))
            {
                // The skin text passes through ConvertToNumber and is written back as a
                // current-culture string, so SkinId holds the converted number rather than the raw
                // attribute text.
                int skin = StringUtility.ConvertToNumber(m_Attributes["skin"]);
                m_UnitModel.SkinId = Convert.ToString(skin, CultureInfo.CurrentCulture);
            }

            if (m_Attributes.ContainsKey("flash_id"))
            {
                m_UnitModel.FlashId = StringUtility.ConvertToHex(m_Attributes["flash_id"]);
            }

            if (m_Attributes.ContainsKey("flash_mfg_id"))
            {
                m_UnitModel.FlashMfgId = StringUtility.ConvertToHex(m_Attributes["flash_mfg_id"]);
            }

            if (m_Attributes.ContainsKey("fw_type"))
            {
                m_UnitModel.FirmwareType = FirmwareTypeConverter.Convert(m_Attributes["fw_type"]);
            }

            if (m_Attributes.ContainsKey("arch"))
            {
                m_UnitModel.ArchitectureId = m_Attributes["arch"];
            }

            // These keys are checked in this order, so "serial_number" overrides "guid" when both
            // are present.
            if (m_Attributes.ContainsKey(ConstantGuid))
            {
                m_Guid = m_Attributes[ConstantGuid];
            }

            if (m_Attributes.ContainsKey("serial_number"))
            {
                m_Guid = m_Attributes["serial_number"];
            }
        }

        private string m_HubFirmwareVersion;
        #endregion

        #region Reset
        /// <summary>
        /// The constructor calls this, and it can be called again to rebind the unit to another
        /// identifier. It does not touch attributes, status, templates or the task manager. The
        /// packet sizes come from "output_report_length" and "input_report_length", parsed with the
        /// current culture.
        /// </summary>
        public void Reset(UnitIdentifier unitIdentifier)
        {
            m_UnitIdentifier = unitIdentifier;
            m_UnitModel.ParseDeviceInfo(unitIdentifier.DeviceAttributes);

            m_RequestPacketSize = Convert.ToInt32(unitIdentifier.DeviceAttributes["output_report_length"], CultureInfo.CurrentCulture);
            m_ResponsePacketSize = Convert.ToInt32(unitIdentifier.DeviceAttributes["input_report_length"], CultureInfo.CurrentCulture);

        }
        #endregion

        #region IExtendedUnit Members

        /// <summary>
        /// Requires m_TaskManager, which exists only after SetTaskManager or StartInitialization
        /// has run.
        /// </summary>
        void IExtendedUnit.AddTask(Harmony.Web.Driver.Task.ITask task)
        {
            m_TaskManager.AddTask(task);
        }

        void IExtendedUnit.AddAttribute(string key, string value)
        {
            m_Attributes[key] = value;
        }

        /// <summary>
        /// A missing key returns string.Empty, which looks the same as a stored empty value;
        /// AttributeContainsKey tells the two cases apart.
        /// </summary>
        string IExtendedUnit.GetAttribute(string key)
        {
            if (m_Attributes.ContainsKey(key))
            {
                return m_Attributes[key];
            }
            return string.Empty;
        }

        bool IExtendedUnit.RemoveAttribute(string key)
        {
            return m_Attributes.Remove(key);

        }

        bool IExtendedUnit.AttributeContainsKey(string key)
        {
            return m_Attributes.ContainsKey(key);
        }

        /// <summary>
        /// Scans the templates in order and returns the first one whose name matches and whose
        /// Template is not null, so a same-named entry with a null Template is skipped. m_Templates
        /// must already have been set through SetTemplates. If nothing matches, the exception
        /// carries code "DS4001", the number of templates and the requested name.
        /// </summary>
        string IExtendedUnit.GetTemplate(string name)
        {
            foreach (var template in m_Templates)
            {
                if (template.Name == name && template.Template !=  null)
                {
                    return template.Template;
                }
            }

            IsMemberWebRemote = true;

            throw new UnitTemplateNotFoundException(
                "DS4001", string.Format(CultureInfo.CurrentCulture, "Number of found templates {0}. Template not found {1}", m_Templates.Count, name));
        }

        UnitModel IExtendedUnit.UnitModel
        {
            get { return m_UnitModel; }
        }

        string IExtendedUnit.VendorId
        {
            get { return m_UnitModel.VendorId; }
        }

        string IExtendedUnit.ProductId
        {
            get { return m_UnitModel.ProductId; }
        }

        string IExtendedUnit.DeviceId
        {
            get { return m_UnitIdentifier.DeviceId; }
        }

        string IExtendedUnit.Skin
        {
            get { return m_UnitModel.SkinId; }
            set { m_UnitModel.SkinId = value; }
        }

        string IExtendedUnit.Name
        {
            get { return m_UnitModel.Codename; }
            set { m_UnitModel.Codename =  value; }
        }

        string IExtendedUnit.FirmwareVersion
        {
            get { return m_UnitModel.FirmwareVersion; }
            set
            {
                m_UnitModel.FirmwareVersion = value;
            }
        }

        string IExtendedUnit.HardwareRev
        {
            get { return m_UnitModel.HardwareRevision; }
            set { m_UnitModel.HardwareRevision = value; }
        }

        string IExtendedUnit.FlashId
        {
            get { return m_UnitModel.FlashId; }
            set { m_UnitModel.FlashId = value; }
        }

        string IExtendedUnit.FlashMfgId
        {
            get { return m_UnitModel.FlashMfgId; }
            set { m_UnitModel.FlashMfgId = value; }
        }

        FirmwareType IExtendedUnit.FirmwareType
        {
            get { return m_UnitModel.FirmwareType; }
            set { m_UnitModel.FirmwareType = value; }
        }

        string IExtendedUnit.Architecture
        {
            get { return m_UnitModel.ArchitectureId; }
            set { m_UnitModel.ArchitectureId = value; }
        }

        string IExtendedUnit.Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        ISimpleDummyEngineConnector IExtendedUnit.Connector
        {
            get { return m_SDEConnector; }
        }

        /// <summary>
        /// Reset seeds this from "output_report_length", and ResponsePacketSize likewise from
        /// "input_report_length". A setter value lasts until the next Reset.
        /// </summary>
        int IExtendedUnit.RequestPacketSize
        {
            get
            {
                return m_RequestPacketSize;
            }
            set 
            {
                m_RequestPacketSize = value;                
            }
        }
        int IExtendedUnit.ResponsePacketSize
        {
            get
            {
                return m_ResponsePacketSize;
            }
            set 
            {
                m_ResponsePacketSize = value;                
            }
        }

        /// <summary>
        /// These auto-properties have no initial value, so they are null until assigned. The IUnit
        /// versions forward both get and set here.
        /// </summary>
        Dictionary<string, string> IExtendedUnit.Properties
        {
            get;
            set;
        }

        List<IDictionary<string, string>> IExtendedUnit.ListOfProperties
        {
            get;
            set;
        }

        #endregion

        public bool IsMemberWebRemote { get; private set; }

        #region IUnit Members

        /// <summary>
        /// Each IUnit member casts to IExtendedUnit and forwards, so the two views always agree.
        /// IUnit offers only getters, apart from Properties and ListOfProperties.
        /// </summary>
        OperationData IUnit.OperationData
        {
            get { return ((IExtendedUnit)this).OperationData; }
        }

        string IUnit.GetAttribute(string key)
        {
            return ((IExtendedUnit)this).GetAttribute(key);
        }

        string IUnit.VendorId
        {
            get { return ((IExtendedUnit)this).VendorId; }
        }

        string IUnit.ProductId
        {
            get { return ((IExtendedUnit)this).ProductId; }
        }

        string IUnit.FirmwareVersion
        {
            get { return ((IExtendedUnit)this).FirmwareVersion; }
        }

        string IUnit.FlashId
        {
            get { return ((IExtendedUnit)this).FlashId; }
        }

        string IUnit.FlashMfgId
        {
            get { return ((IExtendedUnit)this).FlashMfgId; }
        }

        string IUnit.Guid
        {
            get { return ((IExtendedUnit)this).Guid; }
        }

        string IUnit.HardwareRev
        {
            get { return ((IExtendedUnit)this).HardwareRev; }
        }

        string IUnit.Name
        {
            get { return ((IExtendedUnit)this).Name;  }
        }

        string IUnit.Skin
        {
            get { return ((IExtendedUnit)this).Skin; }
        }

        FirmwareType IUnit.FirmwareType
        {
            get { return ((IExtendedUnit)this).FirmwareType; }
        }

        string IUnit.Architecture
        {
            get { return ((IExtendedUnit)this).Architecture; }
        }

        Dictionary<string, string> IUnit.Properties
        {
            get { return ((IExtendedUnit)this).Properties; }
            set { ((IExtendedUnit)this).Properties = value; }
        }

        List<IDictionary<string, string>> IUnit.ListOfProperties
        {
            get { return ((IExtendedUnit)this).ListOfProperties; }
            set { ((IExtendedUnit)this).ListOfProperties = value; }
        }

        /// <summary>
        /// Only stored here; RefreshAttributes and Reset never fill it.
        /// </summary>
        public string HubFirmwareVersion
        {
            get
            {
                return m_HubFirmwareVersion;
            }
            set
            {
                m_HubFirmwareVersion = value; 
            }
        }

    #endregion
    }
}
