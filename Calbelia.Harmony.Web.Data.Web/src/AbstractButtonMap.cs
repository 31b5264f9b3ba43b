/*
 * Serializable base for a remote's button map, carrying ids, its buttons, its sequences and a
 * modification time. Every property is a DataMember backed by a field and raises PropertyChanged
 * through the inherited OnPropertyChanged when set, so bound views follow edits.
 * ButtonMapSurfaceId and ButtonMapIdentifier skip the event when the new value equals the old one;
 * the others raise it on every set. The KnownType attributes let DataContractSerializer accept
 * ActivityButtonMap, DeviceButtonMap and RootButtonMap wherever this type is declared.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    /// <summary>
    /// A subclass sent in place of this type must be listed here, or DataContractSerializer rejects
    /// it.
    /// </summary>
    [KnownType(typeof(ActivityButtonMap))]
    [KnownType(typeof(DeviceButtonMap))]
    [KnownType(typeof(RootButtonMap))]
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class AbstractButtonMap : PropertyChangeNotifier {
        /// <summary>
        /// The protected fields let subclasses assign values directly, which bypasses the change
        /// event.
        /// </summary>
        protected ButtonMapId m_ButtonMapId;
        protected SurfaceId m_SurfaceId;
        protected RemoteId m_RemoteId;
        protected ObservableCollection<AbstractRemoteButton> m_Buttons;
        /// <summary>
        /// Private and separate from m_SurfaceId, though of the same type, so the two properties
        /// change and notify independently.
        /// </summary>
        private SurfaceId m_ButtonMapSurfaceId;
        protected ObservableCollection<Sequence> m_Sequences;
        protected DateTime? m_DateModified;

        [DataMember]
        public ButtonMapId ButtonMapId {
            get { return m_ButtonMapId; }
            set { 
                m_ButtonMapId = value;
                OnPropertyChanged("ButtonMapId");
            }
        }

        [DataMember]
        public SurfaceId SurfaceId {
            get { return m_SurfaceId; }
            set {
                m_SurfaceId = value;
                OnPropertyChanged("SurfaceId");
            }
        }

        [DataMember]
        public SurfaceId ButtonMapSurfaceId {
            get { return m_ButtonMapSurfaceId; }
            set {
                // Compared with SurfaceId's != operator, so assigning an equal value raises
                // nothing.
                if (m_ButtonMapSurfaceId != value) {
                    m_ButtonMapSurfaceId = value;
                    OnPropertyChanged("ButtonMapSurfaceId");
                }
            }
        }

        [DataMember]
        public string ButtonMapIdentifier { 
            get { return ButtonMapIdentifierField; }
            set {
                if (ButtonMapIdentifierField != value) {
                    ButtonMapIdentifierField = value;
                    OnPropertyChanged("ButtonMapIdentifier");
                }
            }
        }
        private string ButtonMapIdentifierField;

        [DataMember]
        public RemoteId RemoteId {
            get { return m_RemoteId; }
            set {
                m_RemoteId = value;
                OnPropertyChanged("RemoteId");
            }
        }

        /// <summary>
        /// Setting replaces the whole collection and raises Buttons; adding or removing items
        /// raises only the collection's own CollectionChanged, not this event.
        /// </summary>
        [DataMember]
        public ObservableCollection<AbstractRemoteButton> Buttons {
            get { return m_Buttons; }
            set {
                m_Buttons = value;
                OnPropertyChanged("Buttons");
            }
        }

        [DataMember]
        public ObservableCollection<Sequence> Sequences {
            get { return m_Sequences; }
            set {
                m_Sequences = value;
                OnPropertyChanged("Sequences");
            }
        }

        [DataMember]
        public DateTime? DateModified {
            get { return m_DateModified; }
            set {
                m_DateModified = value;
                OnPropertyChanged("DateModified");
            }
        }
    }
}
