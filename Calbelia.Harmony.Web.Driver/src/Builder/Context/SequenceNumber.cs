using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// The sequence number class.
    /// </summary>
    public sealed class SequenceNumber : ISequenceNumber
    {
        /// <summary>
        /// Constant Invalid Sequence Number
        /// </summary>
        public const byte ConstantInvalidSequenceNumber = 255;
        /// <summary>
        /// Constant Maximum Sequence Number
        /// </summary>
        public const byte ConstantMaximumSequenceNumber = 63;

        /// <summary>
        /// The counter starts at 255, an invalid value, so the first NextNumber wraps to 0.
        /// </summary>
        private byte m_SequenceNumber = ConstantInvalidSequenceNumber;
        private byte m_Done;

        /// <summary>
        /// Gets the current sequence number
        /// </summary>
        byte ISequenceNumber.Current
        {
            get
            {
                return this.m_SequenceNumber;
            }
        }

        /// <summary>
        /// Gets the next sequence number
        /// </summary>
        byte ISequenceNumber.NextNumber
        {
            get
            {
                // Numbers cycle from 0 to 63 and then back to 0. Any value of 63 or above,
                // including the initial 255, wraps to 0.
                if (this.m_SequenceNumber >= ConstantMaximumSequenceNumber)
                {
                    this.m_SequenceNumber = 0;
                }
                else
                {
                    this.m_SequenceNumber++;
                }

                return this.m_SequenceNumber;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether done or not
        /// </summary>
        byte ISequenceNumber.Done
        {
            get
            {
                return this.m_Done;
            }

            set
            {
                this.m_Done = value;
            }
        }

        /// <summary>
        /// Reset the done flag
        /// </summary>
        void ISequenceNumber.Reset()
        {
            // Resets to the initial state, so the next packet starts again at 0.
            this.m_Done = 0;
            this.m_SequenceNumber = ConstantInvalidSequenceNumber;
        }
    }
}
