namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelTuningFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devic" +
        "eManager.Contracts.Data")]
    public partial class ChannelTuningFeature : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.DeviceId DeviceIdField;
        
        private int FixedDigitsField;
        
        private long IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.DeviceId DeviceId
        {
            get
            {
                return this.DeviceIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true))
                {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedDigits
        {
            get
            {
                return this.FixedDigitsField;
            }
            set
            {
                if ((this.FixedDigitsField.Equals(value) != true))
                {
                    this.FixedDigitsField = value;
                    this.RaisePropertyChanged("FixedDigits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
