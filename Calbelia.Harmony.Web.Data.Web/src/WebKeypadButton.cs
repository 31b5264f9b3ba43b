using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// WebKeyPad Button
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
	public class WebKeypadButton
	{
        /// <summary>
        /// Gets or sets the active keys.
        /// </summary>
        /// <value>
        /// The active keys.
        /// </value>
		[DataMember]
		public ObservableCollection<string> ActiveKeys { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has pass through support.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has pass through support; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool HasPassThroughSupport { get; set; }
	}
}
