using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// The remote's state variables read or written during an operation, keyed by their index
    /// (the UnitData::index attribute).
    /// </summary>
    public class StateVariables
    {
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public StateVariables(bool modified)
        {
            this.Modified = modified;
        }

        /// <summary>
        /// True once a value has been set.
        /// </summary>
        public bool Modified
        {
            get;
            private set;
        }

        public void Set(string index, string value)
        {
            m_Values[index] = value;
            this.Modified = true;
        }
    }
}
