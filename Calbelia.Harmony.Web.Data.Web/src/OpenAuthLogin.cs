using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Data contract that holds a user name and a password as plain strings.
    /// </summary>
    [DataContract]
    public class OpenAuthLogin
    {
        [DataMember]
        public string user { get; set; }
        [DataMember]
        public string password { get; set; }

    }
}
