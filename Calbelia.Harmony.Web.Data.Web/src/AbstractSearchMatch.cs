/*
 * Holds a display text and a selected text as data-contract members and tells listeners through
 * PropertyChanged when either one is replaced. Both setters go through OnPropertyChanged, which
 * subclasses may override.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContractAttribute(Namespace="http://www.remotehub.example/2009/08/Harmony.Web.Data.Web/")]
    public class AbstractSearchMatch : INotifyPropertyChanged
    {
        private string m_DisplayText;

        private string m_SelectedText;


        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember()]
        public string DisplayText
        {
            get
            {
                return this.m_DisplayText;
            }
            set
            {
                // The comparison is by reference, not by string content. Assigning an equal string
                // that is a different instance still stores it and raises the event. Assigning the
                // same instance does nothing.
                if ((object.ReferenceEquals(this.m_DisplayText, value) != true))
                {
                    this.m_DisplayText = value;
                    this.OnPropertyChanged("DisplayText");
                }
            }
        }

        [DataMember()]
        public string SelectedText
        {
            get
            {
                return this.m_SelectedText;
            }
            set
            {
                if ((object.ReferenceEquals(this.m_SelectedText, value) != true))
                {
                    this.m_SelectedText = value;
                    this.OnPropertyChanged("SelectedText");
                }
            }
        }
        
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
