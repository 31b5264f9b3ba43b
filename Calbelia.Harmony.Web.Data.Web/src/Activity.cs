/*
 * Serializable, change-notifying record of one activity of an account. It holds identity, names,
 * dates, display and tuning defaults, image bytes, and three collections: the device roles and the
 * actions for entering and for leaving. All stored properties follow one pattern: store only when
 * object.Equals finds a change, then raise PropertyChanged with the property's name.
 * ParticipatingDeviceIds falls back to a list built from Roles when none is stored, and
 * GetSelectedInput searches Roles for a device's chosen input. Clone produces a copy with its own
 * collections and no subscribers, and ActivityId reduces Id to a plain number.
 */
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// An activity of an account: the roles its devices play, the steps run when it starts and ends.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Activity : INotifyPropertyChanged
    {
        private ActivityId m_Id;
        private AccountId m_AccountId;
        private string m_Name;
        private string m_ActivityDisplayName;
        private string m_DefaultName;
        private DateTime m_DateCreated;
        private DateTime m_DateModified;
        private string m_Icon;
        private bool m_IsDefault;
        private ActivityState m_State;
        private string m_StartScreen;
        private string m_SuggestedDisplay;
        private ActivityType m_Type;
        private int m_ActivityOrder;
        private string m_ImageKey;
        private string m_BaseImageUri;
        private byte[] m_ImageData;
        private byte[] m_ThumbnailImageData;
        private bool m_IsTuningDefault;
        private string m_DefaultChannel;
        private string m_DefaultStation;
        private string m_DefaultStationName;
        private bool m_IsMultiZone;
        private bool m_IsNonCustomActivity;
        private RecommendedActivity m_RecommendedActivityType;
        /// <summary>
        /// Null here means the property getter derives the list from Roles on every read.
        /// </summary>
        private ObservableCollection<long> m_ParticipatingDeviceIds;
        private ObservableCollection<AbstractActivityRole> m_Roles;
        private ObservableCollection<AbstractActivityAction> m_EnterActions;
        private ObservableCollection<AbstractActivityAction> m_LeaveActions;

        [DataMember]
        public ActivityId Id
        {
            get { return this.m_Id; }
            set
            {
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public AccountId AccountId
        {
            get { return this.m_AccountId; }
            set
            {
                if (!object.Equals(this.m_AccountId, value))
                {
                    this.m_AccountId = value;
                    this.OnPropertyChanged("AccountId");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return this.m_Name; }
            set
            {
                if (!object.Equals(this.m_Name, value))
                {
                    this.m_Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public string ActivityDisplayName
        {
            get { return this.m_ActivityDisplayName; }
            set
            {
                if (!object.Equals(this.m_ActivityDisplayName, value))
                {
                    this.m_ActivityDisplayName = value;
                    this.OnPropertyChanged("ActivityDisplayName");
                }
            }
        }

        [DataMember]
        public string DefaultName
        {
            get { return this.m_DefaultName; }
            set
            {
                if (!object.Equals(this.m_DefaultName, value))
                {
                    this.m_DefaultName = value;
                    this.OnPropertyChanged("DefaultName");
                }
            }
        }

        [DataMember]
        public DateTime DateCreated
        {
            get { return this.m_DateCreated; }
            set
            {
                // DateTime is boxed and compared by ticks alone, so reassigning the same instant
                // raises nothing. A UTC value and a local value with equal ticks also count as the
                // same and raise nothing.
                if (!object.Equals(this.m_DateCreated, value))
                {
                    this.m_DateCreated = value;
                    this.OnPropertyChanged("DateCreated");
                }
            }
        }

        [DataMember]
        public DateTime DateModified
        {
            get { return this.m_DateModified; }
            set
            {
                if (!object.Equals(this.m_DateModified, value))
                {
                    this.m_DateModified = value;
                    this.OnPropertyChanged("DateModified");
                }
            }
        }

        [DataMember]
        public string Icon
        {
            get { return this.m_Icon; }
            set
            {
                if (!object.Equals(this.m_Icon, value))
                {
                    this.m_Icon = value;
                    this.OnPropertyChanged("Icon");
                }
            }
        }

        [DataMember]
        public bool IsDefault
        {
            get { return this.m_IsDefault; }
            set
            {
                if (!object.Equals(this.m_IsDefault, value))
                {
                    this.m_IsDefault = value;
                    this.OnPropertyChanged("IsDefault");
                }
            }
        }

        [DataMember]
        public ActivityState State
        {
            get { return this.m_State; }
            set
            {
                if (!object.Equals(this.m_State, value))
                {
                    this.m_State = value;
                    this.OnPropertyChanged("State");
                }
            }
        }

        [DataMember]
        public string StartScreen
        {
            get { return this.m_StartScreen; }
            set
            {
                if (!object.Equals(this.m_StartScreen, value))
                {
                    this.m_StartScreen = value;
                    this.OnPropertyChanged("StartScreen");
                }
            }
        }

        [DataMember]
        public string SuggestedDisplay
        {
            get { return this.m_SuggestedDisplay; }
            set
            {
                if (!object.Equals(this.m_SuggestedDisplay, value))
                {
                    this.m_SuggestedDisplay = value;
                    this.OnPropertyChanged("SuggestedDisplay");
                }
            }
        }

        [DataMember]
        public ActivityType Type
        {
            get { return this.m_Type; }
            set
            {
                if (!object.Equals(this.m_Type, value))
                {
                    this.m_Type = value;
                    this.OnPropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public int ActivityOrder
        {
            get { return this.m_ActivityOrder; }
            set
            {
                if (!object.Equals(this.m_ActivityOrder, value))
                {
                    this.m_ActivityOrder = value;
                    this.OnPropertyChanged("ActivityOrder");
                }
            }
        }

        [DataMember]
        public string ImageKey
        {
            get { return this.m_ImageKey; }
            set
            {
                if (!object.Equals(this.m_ImageKey, value))
                {
                    this.m_ImageKey = value;
                    this.OnPropertyChanged("ImageKey");
                }
            }
        }

        [DataMember]
        public string BaseImageUri
        {
            get { return this.m_BaseImageUri; }
            set
            {
                if (!object.Equals(this.m_BaseImageUri, value))
                {
                    this.m_BaseImageUri = value;
                    this.OnPropertyChanged("BaseImageUri");
                }
            }
        }

        [DataMember]
        public byte[] ImageData
        {
            get { return this.m_ImageData; }
            set
            {
                // For arrays, object.Equals compares references. A new array holding the same
                // bytes therefore still raises ImageData, while changing bytes inside the held
                // array raises nothing.
                if (!object.Equals(this.m_ImageData, value))
                {
                    this.m_ImageData = value;
                    this.OnPropertyChanged("ImageData");
                }
            }
        }

        [DataMember]
        public byte[] ThumbnailImageData
        {
            get { return this.m_ThumbnailImageData; }
            set
            {
                if (!object.Equals(this.m_ThumbnailImageData, value))
                {
                    this.m_ThumbnailImageData = value;
                    this.OnPropertyChanged("ThumbnailImageData");
                }
            }
        }

        [DataMember]
        public bool IsTuningDefault
        {
            get { return this.m_IsTuningDefault; }
            set
            {
                if (!object.Equals(this.m_IsTuningDefault, value))
                {
                    this.m_IsTuningDefault = value;
                    this.OnPropertyChanged("IsTuningDefault");
                }
            }
        }

        [DataMember]
        public string DefaultChannel
        {
            get { return this.m_DefaultChannel; }
            set
            {
                if (!object.Equals(this.m_DefaultChannel, value))
                {
                    this.m_DefaultChannel = value;
                    this.OnPropertyChanged("DefaultChannel");
                }
            }
        }

        [DataMember]
        public string DefaultStation
        {
            get { return this.m_DefaultStation; }
            set
            {
                if (!object.Equals(this.m_DefaultStation, value))
                {
                    this.m_DefaultStation = value;
                    this.OnPropertyChanged("DefaultStation");
                }
            }
        }

        [DataMember]
        public string DefaultStationName
        {
            get { return this.m_DefaultStationName; }
            set
            {
                if (!object.Equals(this.m_DefaultStationName, value))
                {
                    this.m_DefaultStationName = value;
                    this.OnPropertyChanged("DefaultStationName");
                }
            }
        }

        [DataMember]
        public bool IsMultiZone
        {
            get { return this.m_IsMultiZone; }
            set
            {
                if (!object.Equals(this.m_IsMultiZone, value))
                {
                    this.m_IsMultiZone = value;
                    this.OnPropertyChanged("IsMultiZone");
                }
            }
        }

        [DataMember]
        public bool IsNonCustomActivity
        {
            get { return this.m_IsNonCustomActivity; }
            set
            {
                if (!object.Equals(this.m_IsNonCustomActivity, value))
                {
                    this.m_IsNonCustomActivity = value;
                    this.OnPropertyChanged("IsNonCustomActivity");
                }
            }
        }

        [DataMember]
        public RecommendedActivity RecommendedActivityType
        {
            get { return this.m_RecommendedActivityType; }
            set
            {
                if (!object.Equals(this.m_RecommendedActivityType, value))
                {
                    this.m_RecommendedActivityType = value;
                    this.OnPropertyChanged("RecommendedActivityType");
                }
            }
        }

        /// <summary>
        /// The ids of the devices in the activity: those set, else those of its roles (as the platform gives an
        /// activity its roles).
        /// </summary>
        [DataMember]
        public ObservableCollection<long> ParticipatingDeviceIds
        {
            get
            {
                // With no stored list, a fresh list is built on each read: skip null roles and
                // roles lacking a device id or id value, convert each value with Convert.ToInt64
                // (which throws if it cannot become a long), and drop repeats. Roles whose device
                // values are 5, 5 and 9, plus one role with no device, give {5, 9}; with Roles
                // null the result is null. Edits to a derived list are lost with it, and changing
                // Roles raises no ParticipatingDeviceIds event.
                return this.m_ParticipatingDeviceIds ?? (this.Roles == null ? null : new ObservableCollection<long>(
                    this.Roles.Where(role => role != null && role.DeviceId != null && role.DeviceId.Value != null).Select(role => System.Convert.ToInt64(role.DeviceId.Value)).Distinct()));
            }
            set
            {
                // The comparison is against the stored field, not the derived list, so assigning
                // null while nothing is stored raises nothing. Once a list is stored, Roles no
                // longer affects this property.
                if (!object.Equals(this.m_ParticipatingDeviceIds, value))
                {
                    this.m_ParticipatingDeviceIds = value;
                    this.OnPropertyChanged("ParticipatingDeviceIds");
                }
            }
        }

        /// <summary>
        /// Items may be any of the derived roles listed as known types on AbstractActivityRole. As
        /// with the other collections, only replacing the whole collection raises Roles.
        /// </summary>
        [DataMember]
        public ObservableCollection<AbstractActivityRole> Roles
        {
            get { return this.m_Roles; }
            set
            {
                if (!object.Equals(this.m_Roles, value))
                {
                    this.m_Roles = value;
                    this.OnPropertyChanged("Roles");
                }
            }
        }

        /// <summary>
        /// Clone gives the copy its own list for these actions but shares the action objects, the
        /// same way it handles LeaveActions.
        /// </summary>
        [DataMember]
        public ObservableCollection<AbstractActivityAction> EnterActions
        {
            get { return this.m_EnterActions; }
            set
            {
                if (!object.Equals(this.m_EnterActions, value))
                {
                    this.m_EnterActions = value;
                    this.OnPropertyChanged("EnterActions");
                }
            }
        }

        [DataMember]
        public ObservableCollection<AbstractActivityAction> LeaveActions
        {
            get { return this.m_LeaveActions; }
            set
            {
                if (!object.Equals(this.m_LeaveActions, value))
                {
                    this.m_LeaveActions = value;
                    this.OnPropertyChanged("LeaveActions");
                }
            }
        }

        /// <summary>
        /// The input that the activity selects on the given device: that of the first role of the
        /// device with a selected input, or null.
        /// </summary>
        public ActivityInputState GetSelectedInput(Device device)
        {
            // A null device or a missing role list yields null rather than throwing.
            if (device == null || this.Roles == null)
            {
                return null;
            }

            // Roles are matched by object.Equals on the device id, so the match rests on the id
            // type's equality. Roles without an input are skipped, and the first remaining role in
            // Roles order wins. Example: roles for device 7 with no input, then with input HDMI1,
            // then with HDMI2, give HDMI1.
            return this.Roles.Where(r => r != null && r.SelectedInput != null && object.Equals(r.DeviceId, device.Id))
                             .Select(r => r.SelectedInput)
                             .FirstOrDefault();
        }

        /// <summary>
        /// A copy that shares no collection with the original, so that reordering or editing the copy's
        /// lists leaves the original's as they are. The items themselves are shared.
        /// </summary>
        public static Activity Clone(Activity activity)
        {
            if (activity == null)
            {
                return null;
            }

            // MemberwiseClone copies every field by reference, including strings, byte arrays, id
            // objects and the PropertyChanged handler list.
            Activity clone = (Activity)activity.MemberwiseClone();
            // The copied handlers must be cleared first. The setters below raise PropertyChanged,
            // and with the original's subscribers still attached those subscribers would be told
            // of changes with the clone as sender.
            clone.PropertyChanged = null;
            // The ids are replaced with what AbstractId.Clone returns, cast back to each id type;
            // the cast throws if a different type comes back.
            clone.Id = (ActivityId)AbstractId.Clone(activity.Id);
            clone.AccountId = (AccountId)AbstractId.Clone(activity.AccountId);
            // This reads through the getter, so a list derived from Roles is copied into a stored
            // list, and the clone's device ids then stop following its own Roles.
            clone.ParticipatingDeviceIds = activity.ParticipatingDeviceIds == null ? null : new ObservableCollection<long>(activity.ParticipatingDeviceIds);
            // These are new collections holding the same role and action objects. Reordering a
            // copy's list affects only the copy, but editing a role inside it also changes the
            // original's role.
            clone.Roles = activity.Roles == null ? null : new ObservableCollection<AbstractActivityRole>(activity.Roles);
            clone.EnterActions = activity.EnterActions == null ? null : new ObservableCollection<AbstractActivityAction>(activity.EnterActions);
            clone.LeaveActions = activity.LeaveActions == null ? null : new ObservableCollection<AbstractActivityAction>(activity.LeaveActions);
            // ImageData and ThumbnailImageData still point at the original's arrays.
            return clone;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The numeric value of Id, or 0 while the activity has no id yet.
        /// </summary>
        public long ActivityId
        {
            // If Id or Id.Value is null the result is 0; otherwise it is Convert.ToInt64 of the
            // value. A value of 42 gives 42, and a value that cannot become a long throws. The
            // number is computed on each read and never announced through PropertyChanged, even
            // when Id changes.
            get { return (this.Id == null || this.Id.Value == null) ? 0 : Convert.ToInt64(this.Id.Value); }
        }

        /// <summary>
        /// What the activity does instead of what the web can set up (set up from the mobile
        /// app); the dashboard alerts the user before changing an activity that has any.
        /// </summary>
        [DataMember]
        public string Alternatives { get; set; }
    }
}
