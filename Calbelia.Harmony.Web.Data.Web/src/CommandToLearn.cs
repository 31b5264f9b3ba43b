using System.ComponentModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// This must match the service's namespace for the contract. Only Name is a DataMember, so only
    /// Name travels over the wire.
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.remotehub.example/2009/08/Harmony.Web.Data.Web/")]
    public class CommandToLearn : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// The backing variable for Name
        /// </summary>
        private string m_Name;

        /// <summary>
        /// The backing variable for IsSelected
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// The backing variable for IsNotSkippable
        /// </summary>
        private bool m_IsNotSkippable;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember()]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Unlike the other model classes, this compares by string value. Assigning equal
                // text in a new instance raises no event.
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        [NonWebConvertable]
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged. A
                // handler that sets this property again will re-enter.
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is not skippable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is not skippable; otherwise, <c>false</c>.
        /// </value>
        [NonWebConvertable]
        public bool IsNotSkippable
        {
            get
            {
                return m_IsNotSkippable;
            }
            set
            {
                // Like IsSelected, this raises an event on every set without comparing values. It
                // is not a DataMember, so it stays client-side.
                m_IsNotSkippable = value;
                OnPropertyChanged("IsNotSkippable");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
