namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompileRequest", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class CompileRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DownloadUrlField;

        
        private int ApproximateSizeField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApproximateSize {
            get {
                return this.ApproximateSizeField;
            }
            set {
                if (this.ApproximateSizeField.Equals(value) != true) {
                    this.ApproximateSizeField = value;
                    this.RaisePropertyChanged("ApproximateSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DownloadUrl {
            get {
                return this.DownloadUrlField;
            }
            set {
                if (object.ReferenceEquals(this.DownloadUrlField, value) != true) {
                    this.DownloadUrlField = value;
                    this.RaisePropertyChanged("DownloadUrl");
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
