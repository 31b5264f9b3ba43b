using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization
{
    /// <summary>
    /// The base of the strongly typed resource classes that views bind their texts to: when the
    /// resources are updated (another language loaded) it tells the bindings that the texts
    /// changed.
    /// </summary>
    public class ResourceObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for each resource the class holds.
        /// </summary>
        public virtual void ResourceUpdated()
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
