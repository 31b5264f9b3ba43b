namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractActivityRole", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ChannelChangingActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DisplayActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PassThroughActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayGameActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayMediaActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayMovieActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RunCalbeliaGoogleTVActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.SmartTVActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.VolumeActivityRole))]
    public partial class AbstractActivityRole : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DeviceId DeviceIdField;
        
        // The members of the web AbstractActivityRole: the device that fills the role, its input.
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
                this.RaisePropertyChanged("DeviceId");
            }
        }
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityRoleId IdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityInputState SelectedInputField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityInputState> InputsField;
        
        private System.Nullable<int> PowerOnOrderField;
        
        private System.Nullable<int> PowerOffOrderField;
        
        private System.Nullable<int> NextDevicePowerOnDelayField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityRoleId Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityInputState SelectedInput {
            get {
                return this.SelectedInputField;
            }
            set {
                this.SelectedInputField = value;
                this.RaisePropertyChanged("SelectedInput");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityInputState> Inputs {
            get {
                return this.InputsField;
            }
            set {
                this.InputsField = value;
                this.RaisePropertyChanged("Inputs");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PowerOnOrder {
            get {
                return this.PowerOnOrderField;
            }
            set {
                this.PowerOnOrderField = value;
                this.RaisePropertyChanged("PowerOnOrder");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PowerOffOrder {
            get {
                return this.PowerOffOrderField;
            }
            set {
                this.PowerOffOrderField = value;
                this.RaisePropertyChanged("PowerOffOrder");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NextDevicePowerOnDelay {
            get {
                return this.NextDevicePowerOnDelayField;
            }
            set {
                this.NextDevicePowerOnDelayField = value;
                this.RaisePropertyChanged("NextDevicePowerOnDelay");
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
