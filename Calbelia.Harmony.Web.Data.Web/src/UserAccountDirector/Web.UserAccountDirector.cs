/*
 * ProductInfo is a serializable data contract that pairs one remote Product with a collection of
 * surface Products. Both setters compare by reference, so assigning a different but equal object
 * still raises PropertyChanged, while reassigning the same object raises nothing. Adding or
 * removing items inside SurfacesProductInfo raises nothing here; listeners need the collection's
 * own CollectionChanged event for that.
 */
namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector {

    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductInfo", Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ProductInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private Calbelia.Harmony.Web.Data.Web.Product RemoteProductInfoField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.Product> SurfacesProductInfoField;
        
        /// <summary>
        /// Both properties start as null until assigned, so readers must handle a missing remote
        /// product or surface list.
        /// </summary>
        public ProductInfo() {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.Web.Product RemoteProductInfo {
            get {
                return this.RemoteProductInfoField;
            }
            set {
                // Reference comparison: only a different object instance counts as a change,
                // regardless of its contents.
                if ((object.ReferenceEquals(this.RemoteProductInfoField, value) != true)) {
                    this.RemoteProductInfoField = value;
                    this.RaisePropertyChanged("RemoteProductInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.Product> SurfacesProductInfo {
            get {
                return this.SurfacesProductInfoField;
            }
            set {
                // Only replacing the whole collection is announced; edits to the existing
                // collection are not.
                if ((object.ReferenceEquals(this.SurfacesProductInfoField, value) != true)) {
                    this.SurfacesProductInfoField = value;
                    this.RaisePropertyChanged("SurfacesProductInfo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Taking a local copy keeps the null check and the call on the same delegate, even if
            // a handler unsubscribes in between.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
