using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Data
{
    /// <summary>
    /// The plain base of the models that views bind to: it tells the bindings when a property
    /// changed.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
