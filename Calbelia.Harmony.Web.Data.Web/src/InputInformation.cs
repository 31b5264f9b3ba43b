using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A global device version's inputs and how it switches between them.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class InputInformation
    {
        [DataMember]
        public ObservableCollection<Input> Inputs { get; set; }

        [DataMember]
        public InputType InputType { get; set; }
    }
}
