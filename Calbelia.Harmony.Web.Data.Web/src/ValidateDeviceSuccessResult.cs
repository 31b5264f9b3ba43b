/*
 * Wraps a single AddDeviceOperation in a data contract, serializing it as its only member and
 * raising PropertyChanged when a different value is assigned.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ValidateDeviceSuccessResult : INotifyPropertyChanged
    {
        private AddDeviceOperation m_AddDeviceOperation;

        [DataMember]
        public AddDeviceOperation AddDeviceOperation
        {
            get { return m_AddDeviceOperation; }
            set
            {
                if (m_AddDeviceOperation != value)
                {
                    m_AddDeviceOperation = value;
                    OnPropertyChanged("AddDeviceOperation");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads PropertyChanged into a local once, so a handler removed on another thread after
        /// the null check cannot turn the call into a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
