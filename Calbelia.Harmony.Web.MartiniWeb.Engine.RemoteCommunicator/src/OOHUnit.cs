/*
 * Implements IUnit for a unit that holds only a guid, a skin, a hub firmware version and property
 * collections set from outside. Every other member returns an empty string, false, null or
 * NormalMode. setGuid and setSkin are the only way to fill Guid and Skin, so both read null until
 * they are called.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The unit that stands for a remote reached out of home, through the cloud rather than the
    /// desktop service: it only carries what the page tells it (serial number, skin) and the
    /// request and response properties.
    /// </summary>
    public class OOHUnit : IUnit
    {
        private Dictionary<string, string> m_Attributes = new Dictionary<string, string>();
        private string m_Guid;
        private string m_Skin;

        public OOHUnit()
        {
            Properties = new Dictionary<string, string>();
        }

        public void setGuid(string guid)
        {
            m_Guid = guid;
        }

        public void setSkin(string skin)
        {
            m_Skin = skin;
        }

        public OperationData OperationData { get { return null; } }

        public string GetAttribute(string key)
        {
            string value;
            // On a missing key TryGetValue leaves value null, so the method returns null instead
            // of throwing; a null key still throws ArgumentNullException.
            m_Attributes.TryGetValue(key, out value);
            return value;
        }

        public string VendorId { get { return string.Empty; } }

        public string ProductId { get { return string.Empty; } }

        public string HubFirmwareVersion { get; set; }

        public string FirmwareVersion { get { return string.Empty; } }

        public string FlashId { get { return string.Empty; } }

        public string FlashMfgId { get { return string.Empty; } }

        public string Guid { get { return m_Guid; } }

        public string HardwareRev { get { return string.Empty; } }

        public string Name { get { return string.Empty; } }

        public string Skin { get { return m_Skin; } }

        public FirmwareType FirmwareType { get { return FirmwareType.NormalMode; } }

        public string Architecture { get { return string.Empty; } }

        public bool IsMemberWebRemote { get { return false; } }

        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Unlike Properties, the constructor does not create this list, so it stays null until it
        /// is assigned.
        /// </summary>
        public List<IDictionary<string, string>> ListOfProperties { get; set; }
    }
}
