namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.AbstractDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.DeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.GlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.PrivateGlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.PublicGlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.AbstractAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.BrandAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.DeviceModelAliasId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.AccountId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.ActivityId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.CommandId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.CompilationId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.DeviceFeatureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.HouseholdId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.PictureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.PairingId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.ProtocolId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.FeatureId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.BrandId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.ButtonMapId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.ButtonImageId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.GlobalDeviceVersionId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.AggregatedDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.RemoteId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.RemoteSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.RemoteSetting>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.RemoteSetting))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.BuildInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager.CompileRequest))]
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
