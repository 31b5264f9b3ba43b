/*
 * Carries an account's setup session in the data contract: the client string, a numeric Type, a
 * stale flag and a SetupType string. Each setter stores the value and raises PropertyChanged only
 * when object.Equals finds a change. Type and SetupType are separate members with no link between
 * them in this code, so both are carried exactly as received.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The setup session of an account: which client set it up, and of which type it is.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class SetupSession : INotifyPropertyChanged
    {
        private string m_Client;
        private long m_Type;
        private bool m_IsStale;
        private string m_SetupType;

        [DataMember]
        public string Client
        {
            get { return this.m_Client; }
            set
            {
                // Strings compare by content; null and empty differ and each notifies.
                if (!object.Equals(this.m_Client, value))
                {
                    this.m_Client = value;
                    this.OnPropertyChanged("Client");
                }
            }
        }

        [DataMember]
        public long Type
        {
            get { return this.m_Type; }
            set
            {
                // Boxed longs compare by value, so 3 then 3 raises one event. Assigning 0 to a new
                // instance raises none, because 0 is the field's default.
                if (!object.Equals(this.m_Type, value))
                {
                    this.m_Type = value;
                    this.OnPropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public bool IsStale
        {
            get { return this.m_IsStale; }
            set
            {
                // Starts false; only a real change of the flag notifies.
                if (!object.Equals(this.m_IsStale, value))
                {
                    this.m_IsStale = value;
                    this.OnPropertyChanged("IsStale");
                }
            }
        }

        [DataMember]
        public string SetupType
        {
            get { return this.m_SetupType; }
            set
            {
                // Stored as given, with no check that it matches the numeric Type.
                if (!object.Equals(this.m_SetupType, value))
                {
                    this.m_SetupType = value;
                    this.OnPropertyChanged("SetupType");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Returns without building event arguments when nobody listens.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
