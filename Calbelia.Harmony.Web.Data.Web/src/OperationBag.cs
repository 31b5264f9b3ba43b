/*
 * Groups several device-manager operations so they go to the service in one request. The bag is
 * itself an operation with its own ParentAccount, and its items may be any type listed as known on
 * the base, another bag included.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Several operations sent to the device manager in one request.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class OperationBag : DeviceManagerOperation
    {
        private ObservableCollection<DeviceManagerOperation> m_Items;

        [DataMember]
        public ObservableCollection<DeviceManagerOperation> Items
        {
            get { return this.m_Items; }
            set
            {
                if (!object.Equals(this.m_Items, value))
                {
                    this.m_Items = value;
                    this.OnPropertyChanged("Items");
                }
            }
        }
    }
}
