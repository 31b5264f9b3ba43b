/*
 * Adds members to the partial AccountProperties contract, which the serializer merges with those
 * of its other part, so no name here may match one there. Without a Name or Order, each member
 * goes on the wire under its property name, and unordered members are sorted alphabetically.
 * Unlike the other contracts' properties, these auto-properties raise no PropertyChanged when set.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    
    
    /// <summary>
    /// The account's settings that the web's AccountProperties carries beyond this contract's members (the remote's
    /// language, the time zone, the location, the consents...), so an update of the account's properties reaches the
    /// platform with them.
    /// </summary>
    public partial class AccountProperties {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdditionalDetails { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AnonymizedEmail { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConfigVersion { get; set; }
        
        /// <summary>
        /// Nullable, so an unset consent stays null rather than false and is written as a nil
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> DataConsent { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerId { get; set; }
        
        /// <summary>
        /// A plain bool, so an unset value is sent as false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPolicyAccepted { get; set; }
        
        /// <summary>
        /// Null when no LatestSLAAcceptedDate is known.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LatestSLAAcceptedDate { get; set; }
        
        /// <summary>
        /// Latitude and Longitude are separate nullables, so one may be null while the other holds
        /// a value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Latitude { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Longitude { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteLanguage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeZone { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserKey { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserTimeZone { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZipCode { get; set; }
    }
}
