/*
 * Lets models announce property changes: one overload raises PropertyChanged for a single name,
 * and the params overload calls it once per name, in order.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Data
{
    /// <summary>
    /// The base of the models that tell their bindings when a property changed.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // The local copy makes the null check and the call use the same delegate, and when no
            // one has subscribed nothing is raised.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void RaisePropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
