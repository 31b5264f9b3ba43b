namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Surface class contains Surface-specific information.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Surface : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One surface of a remote, linked to its parent through RemoteId. EquadId and RfSurfaceId
        /// are nullable, and null means no value is set.
        /// </summary>
        private long? m_EquadId;

        private SurfaceId m_Id;

        private long m_RemoteId;

        private long? m_RfSurfaceId;

        private int m_SkinId;

        /// <summary>
        /// Gets or sets the equad id.
        /// </summary>
        /// <value>
        /// The id of the quad
        /// </value>
        [DataMember]
        public long? EquadId
        {
            get
            {
                return this.m_EquadId;
            }

            set
            {
                // Nullable Equals treats two nulls as equal, so clearing an id that is already
                // null raises nothing, while null against any number counts as a change.
                if (this.m_EquadId.Equals(value) != true)
                {
                    this.m_EquadId = value;
                    this.RaisePropertyChanged("EquadId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public SurfaceId Id
        {
            get
            {
                return this.m_Id;
            }

            set
            {
                // SurfaceId has no == overload, so this compares references, and a new SurfaceId
                // with the same Value still raises "Id".
                if (this.m_Id != value)
                {
                    this.m_Id = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Gets or sets the remote id.
        /// </summary>
        /// <value>
        /// Id of the parent remote:
        /// </value>
        [DataMember]
        public long RemoteId
        {
            get
            {
                return this.m_RemoteId;
            }

            set
            {
                if (this.m_RemoteId.Equals(value) != true)
                {
                    this.m_RemoteId = value;
                    this.RaisePropertyChanged("RemoteId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RF surface id.
        /// </summary>
        /// <value>
        /// The id of the RfQuad
        /// </value>
        [DataMember]
        public long? RfSurfaceId
        {
            get
            {
                return this.m_RfSurfaceId;
            }

            set
            {
                // Same nullable rule as EquadId: null over null is silent, and null over 0 is a
                // change.
                if (this.m_RfSurfaceId.Equals(value) != true)
                {
                    this.m_RfSurfaceId = value;
                    this.RaisePropertyChanged("RfSurfaceId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the skin id.
        /// </summary>
        /// <value>
        /// The skin id discovered by signal
        /// </value>
        [DataMember]
        public int SkinId
        {
            get
            {
                return this.m_SkinId;
            }

            set
            {
                if (this.m_SkinId.Equals(value) != true)
                {
                    this.m_SkinId = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Not virtual, so subclasses cannot alter how changes are raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
