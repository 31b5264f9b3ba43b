/*
 * Tracks the counter of a repeat block: Index starts at Initial, and each MoveNext adds the next
 * value from a comma-separated increment list. Once that list runs out, the last value is reused.
 * Length is a bound that a caller compares Index against, and Reset restores the starting state.
 * Parent is unsupported in both directions, and the data slot only stores and returns a string.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Hid
{
    public class HidRepeatDefinition : IRepeatDef
    {
        private const string ConstantIncrementalSeparator = ",";
        private readonly List<int> m_Incrementals = new List<int>();
        private int m_Step;
        private string m_Data;

        public HidRepeatDefinition(string initial, string increment, string length)
        {
            Initial = StringUtility.ConvertToNumber(initial);
            // Empty entries are dropped, so "1,,2" gives two increments. A string with no entries
            // leaves the list empty, and any read of Increment then throws.
            string[] incrementals = increment.Split(new[] { ConstantIncrementalSeparator }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string incremental in incrementals)
            {
                m_Incrementals.Add(StringUtility.ConvertToNumber(incremental));
            }
            Length = StringUtility.ConvertToNumber(length);
            // This runs after Initial is assigned, since it copies Initial into Index.
            Reset();
        }

        public int Initial
        {
            get;
            set;
        }

        public int Length
        {
            get;
            set;
        }

        public int Increment
        {
            get
            {
                if (m_Step >= m_Incrementals.Count)
                {
                    // Return the final incremental in list if step count is greater than number of incrementals
                    return m_Incrementals[m_Incrementals.Count - 1];
                }
                return m_Incrementals[m_Step];
            }
            set { throw new System.NotSupportedException(); }
        }

        public int Index
        {
            get;
            private set;
        }

        public string GetData()
        {
            return m_Data;
        }

        public void SetData(string data)
        {
            m_Data = data;
        }

        public IRepeatDef Parent
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public void Reset()
        {
            m_Step = 0;
            Index = Initial;
        }

        /// <summary>
        /// With initial 0 and increments 1,2,4, successive moves give Index 1, 3, 7, 11, 15.
        /// </summary>
        public void MoveNext()
        {
            // Increment is read before the step count is raised, so the first move uses the first
            // entry.
            Index += Increment;
            m_Step++;
        }
    }
}
