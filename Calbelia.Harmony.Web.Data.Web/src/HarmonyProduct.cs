/*
 * Holds a product's identifier, display names, pro-edition flag and family as a data contract,
 * with change notification for binding. Unlike the other data classes, every setter raises
 * PropertyChanged even when the new value equals the old one, so assigning the same name twice
 * notifies twice.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A product of the product list (copied from the platform's product by property name): its
    /// identifier, display names and the product family it belongs to.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class HarmonyProduct : INotifyPropertyChanged
    {
        private string m_DisplayName;
        private bool m_IsProSKUEnabled;
        private string m_ProSKUDisplayName;
        private string m_ProductFamily;
        private string m_ProductIdentifier;

        [DataMember]
        public string DisplayName
        {
            get { return this.m_DisplayName; }
            set { this.m_DisplayName = value; this.RaisePropertyChanged("DisplayName"); }
        }

        [DataMember]
        public bool IsProSKUEnabled
        {
            get { return this.m_IsProSKUEnabled; }
            set { this.m_IsProSKUEnabled = value; this.RaisePropertyChanged("IsProSKUEnabled"); }
        }

        [DataMember]
        public string ProSKUDisplayName
        {
            get { return this.m_ProSKUDisplayName; }
            set { this.m_ProSKUDisplayName = value; this.RaisePropertyChanged("ProSKUDisplayName"); }
        }

        [DataMember]
        public string ProductFamily
        {
            get { return this.m_ProductFamily; }
            set { this.m_ProductFamily = value; this.RaisePropertyChanged("ProductFamily"); }
        }

        [DataMember]
        public string ProductIdentifier
        {
            get { return this.m_ProductIdentifier; }
            set { this.m_ProductIdentifier = value; this.RaisePropertyChanged("ProductIdentifier"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event into a local before testing it, so a handler removed on another thread
        /// between the test and the call cannot leave a null delegate to invoke. Because it is
        /// private, a subclass cannot raise changes through it.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
