/*
 * Describes one serializable output with an id, an active flag, a port count and a name. Each
 * setter raises PropertyChanged with the property's name only when the new value differs from the
 * stored one. Instances of this type are what OutputFeature.Outputs holds. RaisePropertyChanged
 * reads the event delegate once into a local before invoking it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class Output : INotifyPropertyChanged
    {
        #region Private Fields and Properties
        private long IdField;
        [DataMember]
        public long Id
        {
            get { return this.IdField; }
            set
            {
                if (!this.IdField.Equals(value))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        private bool IsActiveOutputField;

        [DataMember]
        public bool IsActiveOutput
        {
            get { return this.IsActiveOutputField; }
            set
            {
                if (!this.IsActiveOutputField.Equals(value))
                {
                    this.IsActiveOutputField = value;
                    this.RaisePropertyChanged("IsActiveOutput");
                }
            }
        }

        /// <summary>
        /// Any int is accepted; no range is enforced here.
        /// </summary>
        private int NoOfPortsField;

        [DataMember]
        public int NoOfPorts
        {
            get { return this.NoOfPortsField; }
            set
            {
                if (!this.NoOfPortsField.Equals(value))
                {
                    this.NoOfPortsField = value;
                    this.RaisePropertyChanged("NoOfPorts");
                }
            }
        }

        private string OutputNameField;

        [DataMember]
        public string OutputName
        {
            get { return this.OutputNameField; }
            set
            {
                // The != operator on strings compares contents and handles null, so setting the
                // same name again raises nothing.
                if ((this.OutputNameField != value))
                {
                    this.OutputNameField = value;
                    this.RaisePropertyChanged("OutputName");
                }
            }
        }


        #endregion
        #region Notify Property Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate into a local first means that a handler removed after the null
        /// check cannot leave a null delegate to be invoked.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler temp = this.PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion    
    }
}
