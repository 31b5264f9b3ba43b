/*
 * Holds one operation's payload: a byte array with a lower-cased type tag, plus an optional URI
 * and file path.
 */
using System;
using System.Globalization;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class OperationData
    {
        private byte[] m_Data;

        private string m_DataType;
        private string m_DataPath;

        public OperationData()
        {

        }
        public OperationData(byte[] data, string dataType)
        {
            // The array is stored as given, not copied, so later changes made by the caller show
            // through GetData.
            m_Data = data;
            DataType = dataType;
        }

        /// <summary>
        /// Resets the URI, the bytes and the type, but leaves DataPath untouched.
        /// </summary>
        public void Clear()
        {
            DataUri = null;

            m_Data = null;
            DataType = null;
        }

        public Uri DataUri
        {
            get;
            set;
        }

        public byte[] GetData()
        {
            return m_Data;
        }

        public void SetData(byte[] data)
        {
            m_Data = data;
        }

        public string DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                if (value == null)
                {
                    m_DataType = value;
                }
                else
                {
                    // Lower-cased with the current culture, so "BIN" is stored and read back as
                    // "bin"; null stays null.
                    m_DataType = value.ToLower(CultureInfo.CurrentCulture);
                }
            }
        }

        public string DataPath
        {
            get
            {
                return m_DataPath;
            }
            set
            {
                m_DataPath = value;
            }
        }
    }
}
