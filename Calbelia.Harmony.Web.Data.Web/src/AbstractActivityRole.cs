/*
 * Serializable, change-notifying record of one device's part in an activity: which role and
 * device, the inputs it can pick from, the one it picks, and its power on and off ordering. Every
 * setter stores a value only when object.Equals says it differs, then raises PropertyChanged with
 * the property's name, so binding code sees one event per real change. The KnownType list lets
 * DataContractSerializer read and write each listed derived role wherever this base type is
 * declared, as in Activity.Roles. A derived role left off the list makes the serializer throw.
 * GetRoleType is virtual so that a derived role can report its own kind.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The part one device plays in an activity, with the input it selects and its place in the
    /// power on and off order. GetRoleType tells which role it is.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(DisplayActivityRole))]
    [KnownType(typeof(ChannelChangingActivityRole))]
    [KnownType(typeof(PlayMovieActivityRole))]
    [KnownType(typeof(PlayMediaActivityRole))]
    [KnownType(typeof(PlayGameActivityRole))]
    [KnownType(typeof(VolumeActivityRole))]
    [KnownType(typeof(PassThroughActivityRole))]
    [KnownType(typeof(RunCalbeliaGoogleTVActivityRole))]
    [KnownType(typeof(ControlsNetflixActivityRole))]
    [KnownType(typeof(AccessInternetActivityRole))]
    [KnownType(typeof(ControlsVideoCallActivityRole))]
    [KnownType(typeof(ControlsAppleTVActivityRole))]
    [KnownType(typeof(ControlsRokuActivityRole))]
    [KnownType(typeof(ControlsComputerActivityRole))]
    [KnownType(typeof(SmartTVActivityRole))]
    [KnownType(typeof(KeyboardTextEntryActivityRole))]
    [KnownType(typeof(ControlsMediaPlayerActivityRole))]
    [KnownType(typeof(ControlsSonosActivityRole))]
    [KnownType(typeof(ControlsAppActivityRole))]
    [KnownType(typeof(ControlsSpeakerActivityRole))]
    [KnownType(typeof(Calbelia.Harmony.Web.Data.Web.ActivityManager.SilentActivityRole))]
    public class AbstractActivityRole : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields are written only through their properties, which keeps PropertyChanged in
        /// step with what is stored.
        /// </summary>
        private ActivityRoleId m_Id;
        private DeviceId m_DeviceId;
        private ActivityInputState m_SelectedInput;
        private ObservableCollection<ActivityInputState> m_Inputs;
        /// <summary>
        /// These are nullable, so an order or delay that was never set stays null and is told apart
        /// from zero.
        /// </summary>
        private int? m_PowerOnOrder;
        private int? m_PowerOffOrder;
        private int? m_NextDevicePowerOnDelay;

        [DataMember]
        public ActivityRoleId Id
        {
            get { return this.m_Id; }
            set
            {
                // When both sides are non-null, object.Equals calls the id type's own Equals.
                // Whether assigning an equal but distinct id object raises an event therefore
                // depends on that type.
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public DeviceId DeviceId
        {
            get { return this.m_DeviceId; }
            set
            {
                if (!object.Equals(this.m_DeviceId, value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public ActivityInputState SelectedInput
        {
            get { return this.m_SelectedInput; }
            set
            {
                // SelectedInput is not checked against Inputs, so it may hold an input that is not
                // in the list.
                if (!object.Equals(this.m_SelectedInput, value))
                {
                    this.m_SelectedInput = value;
                    this.OnPropertyChanged("SelectedInput");
                }
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises Inputs. Adding or removing items does not
        /// pass through this setter, so listeners that care about items must watch the collection's
        /// own CollectionChanged.
        /// </summary>
        [DataMember]
        public ObservableCollection<ActivityInputState> Inputs
        {
            get { return this.m_Inputs; }
            set
            {
                if (!object.Equals(this.m_Inputs, value))
                {
                    this.m_Inputs = value;
                    this.OnPropertyChanged("Inputs");
                }
            }
        }

        [DataMember]
        public int? PowerOnOrder
        {
            get { return this.m_PowerOnOrder; }
            set
            {
                // The nullable ints are boxed and compared by value: 3 to 3, or null to null,
                // raises nothing, while 3 to null raises PowerOnOrder.
                if (!object.Equals(this.m_PowerOnOrder, value))
                {
                    this.m_PowerOnOrder = value;
                    this.OnPropertyChanged("PowerOnOrder");
                }
            }
        }

        [DataMember]
        public int? PowerOffOrder
        {
            get { return this.m_PowerOffOrder; }
            set
            {
                if (!object.Equals(this.m_PowerOffOrder, value))
                {
                    this.m_PowerOffOrder = value;
                    this.OnPropertyChanged("PowerOffOrder");
                }
            }
        }

        [DataMember]
        public int? NextDevicePowerOnDelay
        {
            get { return this.m_NextDevicePowerOnDelay; }
            set
            {
                if (!object.Equals(this.m_NextDevicePowerOnDelay, value))
                {
                    this.m_NextDevicePowerOnDelay = value;
                    this.OnPropertyChanged("NextDevicePowerOnDelay");
                }
            }
        }

        /// <summary>
        /// This is the answer for a role of no specific kind, and it is what an instance of this
        /// base class always reports.
        /// </summary>
        public virtual ActivityRole GetRoleType()
        {
            return ActivityRole.Unknown;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event field is null while nobody has subscribed, hence the check. The method is
            // virtual so that a derived role can act on or extend every change notice.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
