/*
 * Represents one device by its raw attribute string, which is parsed once at construction into a
 * key/value dictionary, with the device_id and token values copied into DeviceId and Token.
 * Identity is the raw string alone: the IEquatable implementation and the nested comparer both
 * compare Id only. So two strings listing the same attributes in a different order are different
 * identifiers.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class UnitIdentifier : IEquatable<UnitIdentifier>
    {
        private string m_DeviceInfo;
        private Dictionary<string, string> m_DeviceAttributes = new Dictionary<string, string>();
        /// <summary>
        /// deviceInfo must not be null, since parsing calls Split on it.
        /// </summary>
        public UnitIdentifier(string deviceInfo)
        {
            this.m_DeviceInfo = deviceInfo;
            this.ParseDeviceInfo();
        }
        public string Id
        {
            get { return this.m_DeviceInfo; }
        }
        /// <summary>
        /// Filled only at construction; later changes to DeviceId or Token are not reflected here,
        /// nor are changes here reflected in them.
        /// </summary>
        public Dictionary<string, string> DeviceAttributes
        {
            get { return this.m_DeviceAttributes; }
        }
        public string DeviceId
        {
            get;
            set;
        }
        public string Token
        {
            get;
            set;
        }
        /// <summary>
        /// Explicit implementation, so it is reached only through an
        /// IEquatable&lt;UnitIdentifier&gt; reference, such as
        /// EqualityComparer&lt;UnitIdentifier&gt;.Default.
        /// </summary>
        bool IEquatable<UnitIdentifier>.Equals(UnitIdentifier other)
        {
            if (other != null && other.Id == this.Id)
            {
                return true;
            }

            return false;
        }
        private void ParseDeviceInfo()
        {
            string deviceInfo = this.m_DeviceInfo;
            foreach (string deviceItem in deviceInfo.Split(new string[] { UnitFactory.ConstantAttributeSeparator }, System.StringSplitOptions.None))
            {
                // An item with no "=" (including an empty item) is skipped.
                int index = StringUtility.GetIndexOf(deviceItem, UnitFactory.ConstantKeyValueSeparator, 0);
                if (index < 0)
                {
                    continue;
                }
                string key = deviceItem.Substring(0, index);
                string value = deviceItem.Substring(index + 1);
                // A repeated key keeps its last value; for example, "a=1;;a=2" stores "2" for key
                // "a".
                m_DeviceAttributes[key] = value;
            }
            // DeviceId and Token stay null when their key is absent.
            if (m_DeviceAttributes.ContainsKey(UnitFactory.ConstantKeyDeviceId))
            {
                this.DeviceId = m_DeviceAttributes[UnitFactory.ConstantKeyDeviceId];
            }
            if (m_DeviceAttributes.ContainsKey(UnitFactory.ConstantKeyToken))
            {
                this.Token = m_DeviceAttributes[UnitFactory.ConstantKeyToken];
            }
        }

        internal class RemoteIdentifierComparer : IEqualityComparer<UnitIdentifier>
        {
            bool IEqualityComparer<UnitIdentifier>.Equals(UnitIdentifier x, UnitIdentifier y)
            {
                if (x.Id == y.Id)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Hashes the same Id that Equals compares, so equal identifiers share a hash code.
            /// </summary>
            int IEqualityComparer<UnitIdentifier>.GetHashCode(UnitIdentifier x)
            {
                return x.Id.GetHashCode();
            }
        }
    }
}
