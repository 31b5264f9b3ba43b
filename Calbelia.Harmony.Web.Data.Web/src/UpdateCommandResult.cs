using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Result Object for Add/Update Commands
    /// </summary>
    [DataContract]
    public class UpdateCommandResult
    {
        /// <summary>
        /// Return value for Command update
        /// </summary>
        [DataMember]
        public Boolean Success { get; set; }
    }
}
