/*
 * Holds six checksum settings passed in at construction. Every value stays a string and is
 * returned unchanged, with no parsing or checking of offsets, lengths or types.
 */
using System;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public class HarmonyFileChecksum : IHarmonyFileChecksum
    {
        string m_Seed;
        string m_Offset;
        string m_Length;
        string m_ExpectedValue;
        string m_Type;
        string m_Digest;

        /// <summary>
        /// Arguments are stored as given, nulls included, so consumers must convert and validate
        /// them themselves.
        /// </summary>
        public HarmonyFileChecksum(string seed, string offset, string length, string expectedValue, string type, string digest)
        {
            m_Seed = seed;
            m_Offset = offset;
            m_Length = length;
            m_ExpectedValue = expectedValue;
            m_Type = type;
            m_Digest = digest;
        }

        #region IHarmonyFileChecksum Members

        public string Seed
        {
            get { return m_Seed; }
        }

        public string Offset
        {
            get { return m_Offset; }
        }

        public string Length
        {
            get { return m_Length; }
        }

        public string ExpectedValue
        {
            get { return m_ExpectedValue; }
        }

        public string Type
        {
            get { return m_Type; }
        }

        public string Digest
        {
            get { return m_Digest; }
        }

        #endregion
    }
}
