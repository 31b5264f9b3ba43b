/*
 * Serializable device feature holding an id, a collection of Output entries and a three-state
 * confirmation flag. It declares its own PropertyChanged event and RaisePropertyChanged, which its
 * setters use. Each setter notifies only when the value differs from the stored one.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class OutputFeature
     :DeviceFeature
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

        private ObservableCollection<Output> OutputsField;
        [DataMember]
        public ObservableCollection<Output> Outputs
        {
            get { return this.OutputsField; }
            set
            {
                // The collection is compared by reference. Replacing it with another instance
                // raises "Outputs", but adding or removing items in the same instance does not;
                // those changes surface only through the collection's own CollectionChanged event.
                if ((this.OutputsField != value))
                {
                    this.OutputsField = value;
                    this.RaisePropertyChanged("Outputs");
                }
            }
        }


        private bool? IsConfirmedField;
        [DataMember]
        public bool? IsConfirmed
        {
            get { return this.IsConfirmedField; }
            set
            {
                // Null, true and false are three distinct states here. For example, going from
                // null to false raises "IsConfirmed".
                if (!this.IsConfirmedField.Equals(value))
                {
                    this.IsConfirmedField = value;
                    this.RaisePropertyChanged("IsConfirmed");
                }
            }
        }


        #endregion
        #region Notify Property Members
        public event PropertyChangedEventHandler PropertyChanged;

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
