/*
 * Adds the Capabilities list to the UserHubCapabilities data contract and defines its
 * UserHubCapability items. Setting the list raises PropertyChanged through the class's other part.
 * The items hold plain values with no change notification.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    /// <summary>The hub capabilities' members, as the web model's UserHubCapabilities carries them.</summary>
    public partial class UserHubCapabilities {
        
        /// <summary>
        /// Stays null until the setter runs, whether called directly or during deserialization.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<UserHubCapability> CapabilitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<UserHubCapability> Capabilities {
            get {
                return this.CapabilitiesField;
            }
            set {
                // Fires even when the same instance is reassigned, since no equality check comes
                // first. With no subscribers, RaisePropertyChanged does nothing.
                this.CapabilitiesField = value;
                this.RaisePropertyChanged("Capabilities");
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserHubCapability", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class UserHubCapability : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        
        /// <summary>
        /// Type and Id stay 0 when a payload omits them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data { get; set; }
    }
}
