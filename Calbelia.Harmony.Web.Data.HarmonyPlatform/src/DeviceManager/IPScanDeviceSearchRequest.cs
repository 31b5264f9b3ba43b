namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IPScanDeviceSearchRequest", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class IPScanDeviceSearchRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        // The scanned device as the hub found it on the network, with the id its answer is matched by.
        [System.Runtime.Serialization.DataMemberAttribute()] public string Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DeviceClass { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Manufacturer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ModelName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ModelNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FriendlyName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string IpAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ServiceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Usn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SerialNumber { get; set; }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
