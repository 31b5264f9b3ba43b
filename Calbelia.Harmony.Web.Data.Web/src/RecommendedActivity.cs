/*
 * Carries one recommended activity in the data contract: its ActivityType, a suggested display
 * text and an image key. Each setter raises PropertyChanged with the property's name only when
 * object.Equals finds a difference. The event and its virtual raiser belong to this class, so a
 * derived type can override OnPropertyChanged to intercept every notification.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// An activity type that the service recommends for the account's devices, with the name and
    /// image it suggests.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RecommendedActivity : INotifyPropertyChanged
    {
        private ActivityType m_Type;
        private string m_SuggestedDisplay;
        private string m_ImageKey;

        [DataMember]
        public ActivityType Type
        {
            get { return this.m_Type; }
            set
            {
                // Equality goes through the ActivityType's own Equals, so reassigning an equal
                // value raises no event.
                if (!object.Equals(this.m_Type, value))
                {
                    this.m_Type = value;
                    this.OnPropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public string SuggestedDisplay
        {
            get { return this.m_SuggestedDisplay; }
            set
            {
                // Text is stored exactly as given, with no trimming or empty check, so "TV" and
                // "TV " are distinct values that each notify.
                if (!object.Equals(this.m_SuggestedDisplay, value))
                {
                    this.m_SuggestedDisplay = value;
                    this.OnPropertyChanged("SuggestedDisplay");
                }
            }
        }

        [DataMember]
        public string ImageKey
        {
            get { return this.m_ImageKey; }
            set
            {
                // A null key and an empty key differ by object.Equals, so switching between them
                // raises an event.
                if (!object.Equals(this.m_ImageKey, value))
                {
                    this.m_ImageKey = value;
                    this.OnPropertyChanged("ImageKey");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the raiser returns without allocating event arguments.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
