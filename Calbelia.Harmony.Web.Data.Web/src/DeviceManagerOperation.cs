/*
 * Holds the account that an operation on device-manager data applies to, and tells listeners when
 * it changes. Every operation type, the bag included, inherits this property and the notification
 * method. The KnownType list lets the data-contract serializer send any listed subclass wherever a
 * DeviceManagerOperation is declared, as in OperationBag.Items. A new subclass must be added to
 * that list, or serializing it in such a place fails.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A change to an account's data that the device manager carries out: the base of the create,
    /// update and delete operations and of the bag that sends several at once.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(CreateOperation))]
    [KnownType(typeof(AddDeviceOperation))]
    [KnownType(typeof(AddNewDeviceOperation))]
    [KnownType(typeof(AddDeviceBySearchResultOperation))]
    [KnownType(typeof(AddCommandOperation))]
    [KnownType(typeof(UpdateOperation))]
    [KnownType(typeof(UpdateUserDeviceOperation))]
    [KnownType(typeof(UpdateScartCableOperation))]
    [KnownType(typeof(UpdateDeviceNameOperation))]
    [KnownType(typeof(UpdateLanguageOperation))]
    [KnownType(typeof(UpdateAdditionalControlTypeOperation))]
    [KnownType(typeof(DeleteOperation))]
    [KnownType(typeof(DeleteUserDeviceOperation))]
    [KnownType(typeof(DeleteCommandOperation))]
    [KnownType(typeof(OperationBag))]
    public class DeviceManagerOperation : INotifyPropertyChanged
    {
        private AccountId m_ParentAccount;

        [DataMember]
        public AccountId ParentAccount
        {
            get { return this.m_ParentAccount; }
            set
            {
                // object.Equals uses the type's own Equals, so setting an equal account raises
                // nothing; only a real change fires PropertyChanged.
                if (!object.Equals(this.m_ParentAccount, value))
                {
                    this.m_ParentAccount = value;
                    this.OnPropertyChanged("ParentAccount");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected and virtual so that subclasses raise their own properties' changes through it,
        /// as OperationBag does for Items; with no subscribers it does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
