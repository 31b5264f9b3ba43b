namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.GlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PrivateGlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PublicGlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.BrandAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DeviceModelAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.CommandId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.CompilationId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DeviceFeatureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.HouseholdId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PictureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PairingId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ProtocolId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.FeatureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.BrandId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ButtonMapId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ButtonImageId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.GlobalDeviceVersionId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AggregatedDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RemoteId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RemoteSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RemoteSetting>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RemoteSetting))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.BuildInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.CompileRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    public partial class AbstractId : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool IsPersistedField;
        
        private object ValueField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPersisted {
            get {
                return this.IsPersistedField;
            }
            set {
                if ((this.IsPersistedField.Equals(value) != true)) {
                    this.IsPersistedField = value;
                    this.RaisePropertyChanged("IsPersisted");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
