/*
 * Carries one remote's account data between the web service and bindable screens: serial numbers,
 * skin, mode, dates, status flags, surfaces and dongles. Members marked NonWebConvertable, such as
 * Region and RemoteDefinition, are kept to the local side, and the others travel in the contract.
 * Most setters compare the old and new value and, on a change, store it and call
 * RaisePropertyChanged; IsAcceptLicense and IsSyncRequired skip that comparison. Region is
 * computed from SkinId on demand rather than stored, and ToString gives a short text naming only
 * the Id and serial number.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Text;
    using System.Collections.ObjectModel;
    using Calbelia.Harmony.Web.Data.Web.RemoteManager;
    using Calbelia.Harmony.Web.Data.Web.Attributes;

    /// <summary>
    /// Bindable data contract for one remote. Only members marked DataMember are serialized. The
    /// contract namespace must match on both ends. Each setter raises PropertyChanged under its own
    /// property name, and bindings match that name exactly.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public partial class Remote : INotifyPropertyChanged
    {
        // Fields
        private RemoteId m_Id;
        /// <summary>
        /// Three serial fields are held side by side: SerialNumber, ComputedProductSerial and
        /// CalbeliaSerial. No setter here copies or checks one against another, so each must be set
        /// on its own.
        /// </summary>
        private string m_SerialNumber;
        private string m_ComputedProductSerial;
        private string m_JabberId;
        private int m_SkinId;
        private int m_GlobalRemoteSkinId;

        /// <summary>
        /// A plain long, so a new remote reports 0 here, whereas the nullable ids such as
        /// HubRemoteId and CalbeliaProductId start as null.
        /// </summary>
        private long m_GlobalRemoteId;
        private bool m_IsActiveRemote;
        private bool m_IsGlobalRemoteLocked;
        private bool m_IsSyncRequired;
        private RemoteDefinition m_RemoteDefinition;
        /// <summary>
        /// The creation and sync dates are kept as strings, unlike FirstConnectDate and the
        /// refurbished date, which are DateTime?; this class does no parsing or format check on
        /// them.
        /// </summary>
        private string m_FirstSyncDate;
        private string m_OriginalProductIdentifier;
        private string m_LastProductIdentifier;
        private DateTime? m_FirstConnectDate;
        private string m_DateCreated;
        private string m_CalbeliaSerial;
        private long? m_CalbeliaProductId;
        private RemoteProperties m_RemoteProperties;
        private bool m_IsAcceptLicense;
        private string m_LastSyncDate;
        /// <summary>
        /// KeyboardLayout and KeyboardLocale are stored independently; setting one leaves the other
        /// unchanged.
        /// </summary>
        private KeyboardLayoutType m_KeyboardLayout;
        private string m_KeyboardLocale;
        /// <summary>
        /// Collections start null and can only be replaced whole through their setters. Nothing in
        /// this class creates them.
        /// </summary>
        private ObservableCollection<Surface> m_Surfaces;
        private ObservableCollection<Dongle> m_Dongles;
        private long? m_HubRemoteId;
        /// <summary>
        /// Starts at 0, the value IRMode.StandAlone names; the nested RemoteMode constants give 3
        /// for a network-mastered hub, 4 for a remote paired to a hub and 5 for the mobile access
        /// point.
        /// </summary>
        private int m_Mode;
        private string m_RFEquadID;
        private string m_RFID;
        private DateTime? m_GlobalRemoteRefurbishedDate;
        /// <summary>
        /// Nullable Int16 statuses: null is distinct from 0, so a status of 0 counts as set.
        /// </summary>
        private Int16? m_GlobalRemoteRefurbishedStatus;
        private Int16? m_GlobalRemoteStatus;
        private bool m_IsProSKU;

        // Events
        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public String DateCreated
        {
            get
            {
                // Returns the stored text as is; a null DateCreated stays null, with no fallback
                // to FirstSyncDate or any other date.
                return m_DateCreated;
            }
            set
            {
                // String comparison is ordinal, so assigning the same text again raises nothing.
                // Going from null to an empty string does raise the event.
                if (m_DateCreated != value)
                {
                    m_DateCreated = value;
                    // The field is assigned before the event is raised, so a handler that reads
                    // DateCreated already sees the new text.
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }

        /// <summary>
        /// Worked out from SkinId on every read and never serialized, so the receiving side
        /// rebuilds it from the transmitted SkinId. No event is ever raised under the name Region;
        /// a change shows up only as "SkinId".
        /// </summary>
        [NonWebConvertable]
        public RemoteRegion Region
        {
            get
            {
                // The switch below assigns r on every path, default included, so this starting
                // value never reaches the return.
                RemoteRegion r = RemoteRegion.Unknown;
                {
                    // Matches the decimal text of SkinId. An unset SkinId of 0, or any skin not
                    // listed, falls through to Unknown. For example, SkinId 78 gives AMR and
                    // SkinId 69 gives EMEA.
                    switch (Convert.ToString(this.SkinId))
                    {
                        // To add a skin, add its number to exactly one of these lists. C# rejects
                        // a case label that appears twice.
                        case "999":
                        case "78":
                        case "71":
                        case "72":
                        case "66":
                        case "80":
                        case "84":
                        case "82":
                        case "86":
                            // Nine listed skin numbers, 999 among them, reach this branch; they
                            // need not be in any order, since each label is matched as exact text.
                            r = RemoteRegion.AMR;
                            break;
                        case "69":
                        case "81":
                        case "83":
                        case "73":
                        case "74":
                        case "87":
                        case "79":
                            // Seven listed skin numbers reach this branch. A negative SkinId turns
                            // into text that starts with a sign and matches no case, so it yields
                            // Unknown.
                            r = RemoteRegion.EMEA;
                            break;
                        default:
                            r = RemoteRegion.Unknown;
                            break;
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// Not a data member, so this is null after deserialization until the caller attaches a
        /// definition.
        /// </summary>
        [NonWebConvertable]
        public RemoteDefinition RemoteDefinition
        {
            get
            {
                // Returns whatever definition was last attached; nothing here loads or builds one
                // from SkinId or the other members.
                return m_RemoteDefinition;
            }
            set
            {
                // RemoteDefinition has no equality operator of its own, so this compares
                // references. A different instance holding identical values still raises the
                // event.
                if (m_RemoteDefinition != value)
                {
                    m_RemoteDefinition = value;
                    // Raised under RemoteDefinition only; SkinId and Region are untouched, since
                    // Region reads SkinId and not the definition.
                    this.RaisePropertyChanged("RemoteDefinition");
                }
            }
        }

        [DataMember]
        public String FirstSyncDate
        {
            get
            {
                return m_FirstSyncDate;
            }
            set
            {
                // Any string is accepted, empty included; the value is not checked as a date.
                if (m_FirstSyncDate != value)
                {
                    m_FirstSyncDate = value;
                    this.RaisePropertyChanged("FirstSyncDate");
                }
            }
        }

        [DataMember]
        public String OriginalProductIdentifier
        {
            get
            {
                return m_OriginalProductIdentifier;
            }
            set
            {
                // OriginalProductIdentifier and LastProductIdentifier are separate; changing the
                // last one does not touch the original.
                if (m_OriginalProductIdentifier != value)
                {
                    m_OriginalProductIdentifier = value;
                    this.RaisePropertyChanged("OriginalProductIdentifier");
                }
            }
        }

        [DataMember]
        public String LastProductIdentifier
        {
            get
            {
                return m_LastProductIdentifier;
            }
            set
            {
                if (m_LastProductIdentifier != value)
                {
                    m_LastProductIdentifier = value;
                    this.RaisePropertyChanged("LastProductIdentifier");
                }
            }
        }

        /// <summary>
        /// Lifted comparison: null and a value differ, and two nulls are equal. Clearing a date
        /// that is already empty raises nothing.
        /// </summary>
        [DataMember]
        public DateTime? FirstConnectDate
        {
            get
            {
                return m_FirstConnectDate;
            }
            set
            {
                if (m_FirstConnectDate != value)
                {
                    m_FirstConnectDate = value;
                    this.RaisePropertyChanged("FirstConnectDate");
                }
            }
        }

        [DataMember]
        public DateTime? GlobalRemoteRefurbishedDate
        {
            get
            {
                return m_GlobalRemoteRefurbishedDate;
            }
            set
            {
                // Same lifted comparison as FirstConnectDate; setting null on a new remote raises
                // nothing because the field already starts null.
                if (m_GlobalRemoteRefurbishedDate != value)
                {
                    m_GlobalRemoteRefurbishedDate = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedDate");
                }
            }
        }

        [DataMember]
        public Int16? GlobalRemoteRefurbishedStatus
        {
            get
            {
                return m_GlobalRemoteRefurbishedStatus;
            }
            set
            {
                // Going from null to 0 counts as a change and raises the event, since the lifted
                // comparison treats null and 0 as different.
                if (m_GlobalRemoteRefurbishedStatus != value)
                {
                    m_GlobalRemoteRefurbishedStatus = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedStatus");
                }
            }
        }

        [DataMember]
        public Int16? GlobalRemoteStatus
        {
            get
            {
                return m_GlobalRemoteStatus;
            }
            set
            {
                if (m_GlobalRemoteStatus != value)
                {
                    m_GlobalRemoteStatus = value;
                    this.RaisePropertyChanged("GlobalRemoteStatus");
                }
            }
        }

        [DataMember]
        public String LastSyncDate
        {
            get
            {
                return m_LastSyncDate;
            }
            set
            {
                if (m_LastSyncDate != value)
                {
                    m_LastSyncDate = value;
                    this.RaisePropertyChanged("LastSyncDate");
                }
            }
        }

        [DataMember]
        public RemoteId Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // Whether two distinct RemoteId instances holding the same identity count as equal
                // here depends on how RemoteId defines the != operator.
                if (m_Id != value)
                {
                    m_Id = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                if (m_SerialNumber != value)
                {
                    m_SerialNumber = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }

        [DataMember]
        public string ComputedProductSerial
        {
            get
            {
                return m_ComputedProductSerial;
            }
            set
            {
                if (m_ComputedProductSerial != value)
                {
                    // Stored exactly as given; this class does not compute it from SerialNumber or
                    // any other member.
                    m_ComputedProductSerial = value;
                    this.RaisePropertyChanged("ComputedProductSerial");
                }
            }
        }

        [DataMember]
        public String CalbeliaSerial
        {
            get
            {
                return m_CalbeliaSerial;
            }
            set
            {
                if (m_CalbeliaSerial != value)
                {
                    m_CalbeliaSerial = value;
                    // CalbeliaSerial is a separate string from CalbeliaProductId; setting one does
                    // not fill in the other.
                    this.RaisePropertyChanged("CalbeliaSerial");
                }
            }
        }

        [DataMember]
        public string JabberId
        {
            get
            {
                return m_JabberId;
            }
            set
            {
                if (m_JabberId != value)
                {
                    m_JabberId = value;
                    // Stored as given; an empty string and null are different values here, so
                    // moving between them raises the event.
                    this.RaisePropertyChanged("JabberId");
                }
            }
        }

        /// <summary>
        /// Region is read from this value; see the skin lists above.
        /// </summary>
        [DataMember]
        public int SkinId
        {
            get
            {
                return m_SkinId;
            }
            set
            {
                if (m_SkinId != value)
                {
                    // Region follows at once: moving from 78 to 71 raises SkinId although Region
                    // stays AMR, while moving from 78 to 69 turns it into EMEA.
                    m_SkinId = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }

        /// <summary>
        /// Kept apart from SkinId. Region reads only SkinId.
        /// </summary>
        [DataMember]
        public int GlobalRemoteSkinId
        {
            get
            {
                return m_GlobalRemoteSkinId;
            }
            set
            {
                // Changing this raises GlobalRemoteSkinId alone; a remote may hold different
                // numbers in the two skin fields.
                if (m_GlobalRemoteSkinId != value)
                {
                    m_GlobalRemoteSkinId = value;
                    this.RaisePropertyChanged("GlobalRemoteSkinId");
                }
            }
        }

        [DataMember]
        public long? CalbeliaProductId
        {
            get
            {
                return m_CalbeliaProductId;
            }
            set
            {
                if (m_CalbeliaProductId != value)
                {
                    m_CalbeliaProductId = value;
                    this.RaisePropertyChanged("CalbeliaProductId");
                }
            }
        }

        [DataMember]
        public long GlobalRemoteId
        {
            get
            {
                return m_GlobalRemoteId;
            }
            set
            {
                if (m_GlobalRemoteId != value)
                {
                    m_GlobalRemoteId = value;
                    this.RaisePropertyChanged("GlobalRemoteId");
                }
            }
        }

        [DataMember]
        public Boolean IsActiveRemote
        {
            get
            {
                return m_IsActiveRemote;
            }
            set
            {
                // A new remote starts false, so assigning false first raises no event here, while
                // IsAcceptLicense below raises even then.
                if (m_IsActiveRemote != value)
                {
                    m_IsActiveRemote = value;
                    this.RaisePropertyChanged("IsActiveRemote");
                }
            }
        }

        [DataMember]
        public Boolean IsGlobalRemoteLocked
        {
            get
            {
                return m_IsGlobalRemoteLocked;
            }
            set
            {
                // Setting this flag has no effect on any other member; no setter in this class
                // reads it.
                if (m_IsGlobalRemoteLocked != value)
                {
                    m_IsGlobalRemoteLocked = value;
                    this.RaisePropertyChanged("IsGlobalRemoteLocked");
                }
            }
        }
        [DataMember]
        public Boolean IsProSKU
        {
            get
            {
                return m_IsProSKU;
            }
            set
            {
                if (m_IsProSKU != value)
                {
                    // Independent of SkinId and GlobalRemoteSkinId; setting it changes neither the
                    // region nor any skin value.
                    m_IsProSKU = value;
                    this.RaisePropertyChanged("IsProSKU");
                }
            }
        }

        [DataMember]
        public Boolean IsAcceptLicense
        {
            get
            {
                return m_IsAcceptLicense;
            }
            // Unlike most setters here, this one raises PropertyChanged on every assignment, even
            // when it repeats the current value.
            set
            {
                {
                    m_IsAcceptLicense = value;
                    this.RaisePropertyChanged("IsAcceptLicense");
                }
            }
        }

        [DataMember]
        public Boolean IsSyncRequired
        {
            get
            {
                return m_IsSyncRequired;
            }
            // Like IsAcceptLicense, this has no equality check, so every assignment notifies.
            set
            {
                {
                    m_IsSyncRequired = value;
                    this.RaisePropertyChanged("IsSyncRequired");
                }
            }
        }

        [DataMember]
        public RemoteProperties RemoteProperties
        {
            get
            {
                return m_RemoteProperties;
            }
            set
            {
                // Uses the != operator of RemoteProperties; unless that type defines one, a new
                // instance with equal contents still raises the event.
                if (m_RemoteProperties != value)
                {
                    m_RemoteProperties = value;
                    this.RaisePropertyChanged("RemoteProperties");
                }
            }
        }

        [DataMember]
        public KeyboardLayoutType KeyboardLayout
        {
            get
            {
                return m_KeyboardLayout;
            }
            set
            {
                // Raises only KeyboardLayout; a caller that switches layout and locale together
                // gets two separate events, one per setter.
                if (m_KeyboardLayout != value)
                {
                    m_KeyboardLayout = value;
                    this.RaisePropertyChanged("KeyboardLayout");
                }
            }
        }

        [DataMember]
        public ObservableCollection<Surface> Surfaces
        {
            get
            {
                return m_Surfaces;
            }
            set
            {
                // Compares references only. Adding or removing items inside the collection raises
                // nothing here; listeners need the collection's own CollectionChanged.
                if (m_Surfaces != value)
                {
                    m_Surfaces = value;
                    this.RaisePropertyChanged("Surfaces");
                }
            }
        }

        [DataMember]
        public ObservableCollection<Dongle> Dongles
        {
            get
            {
                return m_Dongles;
            }
            set
            {
                // Same reference check as Surfaces: assigning a new empty collection raises
                // Dongles, while clearing the current one raises nothing here.
                if (m_Dongles != value)
                {
                    m_Dongles = value;
                    this.RaisePropertyChanged("Dongles");
                }
            }
        }

        [DataMember]
        public long? HubRemoteId
        {
            get
            {
                return m_HubRemoteId;
            }
            set
            {
                // Clearing to null raises the event only when an id was held; a new remote already
                // holds null.
                if (m_HubRemoteId != value)
                {
                    m_HubRemoteId = value;
                    this.RaisePropertyChanged("HubRemoteId");
                }
            }
        }

        [DataMember]
        public int Mode
        {
            get
            {
                return m_Mode;
            }
            set
            {
                // Any int is stored; nothing limits it to the RemoteMode constants or the Mode and
                // REMOTE_MODE enums, so an unlisted number passes through.
                if (m_Mode != value)
                {
                    m_Mode = value;
                    // Setting Mode leaves HubRemoteId as it was; the two are kept apart, and
                    // either can change without the other.
                    this.RaisePropertyChanged("Mode");
                }
            }
        }

        [DataMember]
        public String RFEquadID
        {
            get
            {
                return m_RFEquadID;
            }
            set
            {
                // RFEquadID and RFID are two independent strings; no setter derives one from the
                // other.
                if (m_RFEquadID != value)
                {
                    m_RFEquadID = value;
                    this.RaisePropertyChanged("RFEquadID");
                }
            }
        }

        [DataMember]
        public String RFID
        {
            get
            {
                return m_RFID;
            }
            set
            {
                if (m_RFID != value)
                {
                    m_RFID = value;
                    this.RaisePropertyChanged("RFID");
                }
            }
        }

        [DataMember]
        public String KeyboardLocale
        {
            get
            {
                return m_KeyboardLocale;
            }
            set
            {
                if (m_KeyboardLocale != value)
                {
                    // Ordinal string comparison, so a locale differing only in letter case, such
                    // as en-us against en-US, counts as a change.
                    m_KeyboardLocale = value;
                    this.RaisePropertyChanged("KeyboardLocale");
                }
            }
        }


        /// <summary>
        /// These three are view-side values. They are not serialized and raise no change event, so
        /// bindings do not see later updates.
        /// </summary>
        [NonWebConvertable]
        public Int32 DisplayIndex { get; set; }
        [NonWebConvertable]
        public String RemoteDisplayName { get; set; }
        [NonWebConvertable]
        public String RemoteImagePath { get; set; }

        #region INotifyPropertyChanged Members


        /// <summary>
        /// Derived types may override this. The name passed in must match a public property
        /// exactly, or bindings ignore it.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // With no subscriber the event is null and nothing is raised, so setters behave the
            // same on an instance nobody binds to.
            if (this.PropertyChanged != null)
            {
                // The sender is this remote, so one handler shared by several remotes can tell
                // which instance changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null Id prints as "null" and a null serial as empty brackets, giving "RemoteId :
            // [null] SerialNumber : []".
            sb.Append("RemoteId : [" + ((Id == null) ? "null" : Id.ToString()) + "] ");
            // An empty serial prints the same as a null one, as empty brackets, so the two cannot
            // be told apart in the text.
            sb.Append("SerialNumber : [" + ((this.SerialNumber == null) ? string.Empty : this.SerialNumber) + "]");
            // Only Id and SerialNumber go into the text, so two remotes that differ only in other
            // members print alike.
            return sb.ToString();
        }
    }
}
