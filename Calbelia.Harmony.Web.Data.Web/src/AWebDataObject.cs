using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The base of the data objects that the web services send as JSON; it tells bound views of
    /// the changes its subclasses raise.
    /// </summary>
    [DataContract]
    public abstract class AWebDataObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
