/*
 * Request and response message types for sign-in and login calls, exchanged as data contracts
 * whose wire names match the property names exactly, including the lower-case and underscored
 * ones.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.SecurityDirector
{
    [DataContract]
    public class HouseholdRequest
    {
        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string password { get; set; }

        [DataMember]
        public string access_token { get; set; }

        [DataMember]
        public string id_token { get; set; }
    }

    [DataContract]
    public class LoginResponse
    {
        [DataMember]
        public string AccountId { get; set; }

        [DataMember]
        public string AuthToken { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public bool IsLockedOut { get; set; }

        [DataMember]
        public bool IsNewUser { get; set; }
    }

    /// <summary>
    /// Without [DataContract], DataContractSerializer treats this type as a plain object and
    /// serializes every public read/write property.
    /// </summary>
    public class SignInRequest
    {
        public string id_token { get; set;}
        public string access_token { get; set; }
        public string installer_id { get; set; }
    }


    /// <summary>
    /// Carries a user auth token together with a numeric account id, where LoginResponse uses a
    /// string AccountId.
    /// </summary>
    [DataContract]
    public class UserAuthTokenResponse
    {
        [DataMember]
        public string UserAuthToken { get; set; }

        [DataMember]
        public long AccountId { get; set; }
    }
}
