using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The user's answer to one of the device manager's questions about a device being validated.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceManagerAnswer
    {
        /// <summary>
        /// The kind of question answered.
        /// </summary>
        [DataMember]
        public DeviceManagerQuestionType QuestionType { get; set; }

        /// <summary>
        /// The user's yes or no to the question; null while unanswered.
        /// </summary>
        [DataMember]
        public bool? ChosenAnswer { get; set; }
    }
}
