namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    // The members of the web AbstractActivityRole, which the platform's roles carry (the role's device, its input).
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractActivityRole", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccessInternetActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ChannelChangingActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsAppActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsAppleTVActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsComputerActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsMediaPlayerActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsNetflixActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsRokuActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsSonosActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsSpeakerActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlsVideoCallActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DisplayActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardTextEntryActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PassThroughActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PlayGameActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PlayMediaActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PlayMovieActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RunCalbeliaGoogleTVActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SilentActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SmartTVActivityRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.VolumeActivityRole))]
    public partial class AbstractActivityRole : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityRoleId IdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityInputState SelectedInputField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityInputState> InputsField;
        
        private System.Nullable<int> PowerOnOrderField;
        
        private System.Nullable<int> PowerOffOrderField;
        
        private System.Nullable<int> NextDevicePowerOnDelayField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityRoleId Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
                this.RaisePropertyChanged("DeviceId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityInputState SelectedInput {
            get {
                return this.SelectedInputField;
            }
            set {
                this.SelectedInputField = value;
                this.RaisePropertyChanged("SelectedInput");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityInputState> Inputs {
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
