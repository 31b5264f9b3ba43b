using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a programmable button that controls a Calbelia connect/Harmony program action.
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonProgramAction : AbstractButtonAction
    {
        /// <summary>
        /// Gets or sets the program id.
        /// </summary>
        /// <value>The program identifier.</value>
        [DataMember]
        public string ProgramId { get; set; }

        /// <summary>
        /// Gets or sets the rule.
        /// </summary>
        /// <value>
        /// What the program will do ie: start, stop, Restart
        /// </value>
        [DataMember]
        public string Rule { get; set; }
    }
}
