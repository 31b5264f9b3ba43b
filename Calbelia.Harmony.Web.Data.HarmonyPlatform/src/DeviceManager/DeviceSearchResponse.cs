namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceSearchResponse", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class DeviceSearchResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        // The catalogue's answer for the scanned device of the request's id.
        [System.Runtime.Serialization.DataMemberAttribute()] public string Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Manufacturer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ModelNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string USN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public GlobalDevicesSearchResult GlobalDeviceSearchResult { get; set; }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
