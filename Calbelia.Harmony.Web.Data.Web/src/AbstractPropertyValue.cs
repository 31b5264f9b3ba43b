namespace Calbelia.Harmony.Web.Data.Web
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class AbstractPropertyValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Base for values keyed by a numeric Id. The setter raises "Id" only when the number
        /// actually changes, so assigning 0 over 0 raises nothing.
        /// </summary>
        private long m_Id;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public long Id
        {
            get
            {
                return this.m_Id;
            }

            set
            {
                if (this.m_Id.Equals(value) != true)
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
