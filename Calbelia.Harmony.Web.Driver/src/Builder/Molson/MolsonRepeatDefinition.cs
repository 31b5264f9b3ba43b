namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

    /// <summary>
    /// Implements IRepeatDef interface
    /// </summary>
    public sealed class MolsonRepeatDefinition : IRepeatDef
    {
        #region Private members
        /// <summary>
        /// Initial value
        /// </summary>
        private int m_Initial;

        /// <summary>
        /// Step value
        /// </summary>
        private int m_Increment;

        /// <summary>
        /// Length of repeat element
        /// </summary>
        private int m_Length;

        /// <summary>
        /// Current index value
        /// </summary>
        private int m_Index;

        /// <summary>
        /// Data string
        /// </summary>
        private string m_Data;
        #endregion

        /// <summary>
        /// Initializes a new instance of the MolsonRepeatDefinition class
        /// </summary>
        /// <param name="init">Initial value</param>
        /// <param name="increment">Step value</param>
        /// <param name="length">Length of repeat element</param>
        public MolsonRepeatDefinition(int init, int increment, int length)
        {
            m_Initial = init;
            m_Increment = increment;
            m_Length = length;
        }

        #region IRepeatDef Members

        /// <summary>
        /// Gets or sets parent repeat definition
        /// </summary>
        IRepeatDef IRepeatDef.Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Gets data string
        /// </summary>
        /// <returns>Returns data string</returns>
        string IRepeatDef.GetData()
        {
            return m_Data;
        }

        /// <summary>
        /// Sets data string
        /// </summary>
        /// <param name="data">Data string</param>
        void IRepeatDef.SetData(string data)
        {
            m_Data = data;
        }

        /// <summary>
        /// Gets or sets initial value
        /// </summary>
        int IRepeatDef.Initial
        {
            get
            {
                return m_Initial;
            }

            set
            {
                m_Initial = value;
            }
        }

        /// <summary>
        /// Gets or sets length of repeat element
        /// </summary>
        int IRepeatDef.Length
        {
            get
            {
                return m_Length;
            }

            set
            {
                m_Length = value;
            }
        }

        /// <summary>
        /// Gets index value
        /// </summary>
        int IRepeatDef.Index
        {
            get
            {
                return m_Index;
            }
        }

        /// <summary>
        /// Gets or sets step value
        /// </summary>
        int IRepeatDef.Increment
        {
            get
            {
                return m_Increment;
            }

            set
            {
                m_Increment = value;
            }
        }

        /// <summary>
        /// Resets index value
        /// </summary>
        void IRepeatDef.Reset()
        {
            // Reset must be called before iterating, because Index starts at zero rather than at
            // Initial.
            m_Index = m_Initial;
        }

        /// <summary>
        /// Moves to next offset
        /// </summary>
        void IRepeatDef.MoveNext()
        {
            // The step is read on every move, so a change to Increment made during a loop takes
            // effect from the next step.
            m_Index += m_Increment;
        }
        #endregion
    }
}
