namespace Calbelia.Harmony.Web.Data.Web
{
    public class ChannelButtonAssignment : AbstractButtonAssignment
    {
        protected string m_Channel;
        protected DeviceId m_DeviceId;

        /// <summary>
        /// The Channel part of this ChannelButtonAssignment object.
        /// </summary>
        public string Channel 
        {
            get { return m_Channel; }
            set { m_Channel = value; OnPropertyChanged("Channel"); }
        }

        /// <summary>
        /// The DeviceId part of this ChannelButtonAssignment object.
        /// </summary>
        public DeviceId DeviceId 
        {
            get { return this.m_DeviceId; }
            set { this.m_DeviceId = value; OnPropertyChanged("DeviceId"); }
        }

        /// <summary>
        /// Returns a clone of this object.
        /// </summary>
        public override object Clone()
        {
            return new ChannelButtonAssignment() { Channel = this.Channel, 
                DeviceId = this.DeviceId };
        }

        /// <summary>
        /// Return whether or not this ChannelButtonAssignment has a
        /// channel filled in. If so, then it does have an assignment.
        /// </summary>
        public override bool HasAssignment()
        {
            // Null and empty both count as no channel assigned.
            return !string.IsNullOrEmpty(this.Channel);
        }


        #region Overrides for Object
        /// <summary>
        /// Determine whether the given parameter is equal in value to this object
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }  
            ChannelButtonAssignment cba = obj as ChannelButtonAssignment;

            // Casting to object compares references directly instead of going through the
            // overloaded == operator below.
            if ((object)cba == null)
            {
                return false;
            }

            // Both static Equals calls accept null on either side, so two unset fields compare
            // equal.
            return object.Equals(this.DeviceId, cba.DeviceId)
                && string.Equals(this.Channel, cba.Channel);
        }

        /// <summary>
        /// Check whether two ChannelButtonAssignments are equal in deviceid
        /// and channel.
        /// </summary>
        public static bool operator ==(ChannelButtonAssignment c1, ChannelButtonAssignment c2)
        {
            // The object cast avoids recursing into this operator. Two nulls are equal, one null
            // is unequal, and otherwise Equals decides.
            if ((object)c1 == null)
            {
                return (object)c2 == null;
            }

            return c1.Equals(c2);
        }

        /// <summary>
        /// Check whether two ChannelButtonAssignments are not equal in deviceid
        /// and channel.
        /// </summary>
        public static bool operator !=(ChannelButtonAssignment c1, ChannelButtonAssignment c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Generate the hash code for this object from channel and deviceid.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal assignments hash alike. A null field
            // contributes 0.
            return (m_Channel == null ? 0 : m_Channel.GetHashCode())
                ^ (m_DeviceId == null ? 0 : m_DeviceId.GetHashCode());
        }

        #endregion
    }
}
