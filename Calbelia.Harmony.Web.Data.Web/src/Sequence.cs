/*
 * Represents a sequence in the data contract as an id, a name and an ordered collection of button
 * actions, plus a client-side IsMapped flag that is not a DataMember. Changing IsMapped raises
 * PropertyChanged first and ItemMappingChanged second, so IMappableItem listeners hear of the
 * change after property bindings do. Swapping the whole Actions collection notifies through
 * PropertyChanged. Edits inside the ObservableCollection raise only its own CollectionChanged and
 * never this class's PropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A named list of button actions that a button can run in one press.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Sequence : INotifyPropertyChanged, IMappableItem
    {
        private long m_SequenceId;
        private string m_Name;
        /// <summary>
        /// Null until it is assigned or deserialized; no constructor creates an empty collection,
        /// so Actions can be null.
        /// </summary>
        private ObservableCollection<AbstractButtonAction> m_Actions;

        [DataMember]
        public long SequenceId
        {
            get { return this.m_SequenceId; }
            set
            {
                if (!object.Equals(this.m_SequenceId, value))
                {
                    this.m_SequenceId = value;
                    this.OnPropertyChanged("SequenceId");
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
        public ObservableCollection<AbstractButtonAction> Actions
        {
            get { return this.m_Actions; }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning the same collection is silent, while a new collection with identical
                // contents raises Actions.
                if (!object.Equals(this.m_Actions, value))
                {
                    this.m_Actions = value;
                    this.OnPropertyChanged("Actions");
                }
            }
        }

        private bool m_IsMapped;

        /// <summary>
        /// Whether a button of the shown map runs the sequence; worked out by the client, not sent.
        /// </summary>
        public bool IsMapped
        {
            get { return this.m_IsMapped; }
            set
            {
                // Compares with != instead of object.Equals, which gives the same result for a
                // bool; setting the current value raises neither event.
                if (this.m_IsMapped != value)
                {
                    this.m_IsMapped = value;
                    this.OnPropertyChanged("IsMapped");
                    // The event carries EventArgs.Empty, so handlers read the new state from the
                    // sender's IsMapped.
                    if (this.ItemMappingChanged != null)
                    {
                        this.ItemMappingChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler<System.EventArgs> ItemMappingChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
