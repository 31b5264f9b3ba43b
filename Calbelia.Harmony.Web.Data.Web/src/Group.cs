/*
 * Grantee identified by a URI string; the property is a plain data member with no change event.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public class Group : Grantee
    {

        private string uRIField;

        [DataMember]
        public string URI
        {
            get
            {
                return this.uRIField;
            }
            set
            {
                this.uRIField = value;
            }
        }
    }
}
