using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization
{
    /// <summary>
    /// The base of the strongly typed resource classes that views bind their texts to: when the
    /// resources are updated (another language loaded) it tells the bindings that the texts
    /// changed.
    /// </summary>
    public class ResourceObject : BaseModel
    {
        /// <summary>
        /// Raises PropertyChanged for each resource the class holds.
        /// </summary>
        public virtual void ResourceUpdated()
        {
        }
    }
}
