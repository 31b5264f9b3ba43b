namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BuildInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class BuildInfo : object, System.ComponentModel.INotifyPropertyChanged {

    	private string BuildDateField;

    	private string BuildVersionNumberField;

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public string BuildDate {
    		get {
    			return this.BuildDateField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.BuildDateField, value) != true)) {
    				this.BuildDateField = value;
    				this.RaisePropertyChanged("BuildDate");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public string BuildVersionNumber {
    		get {
    			return this.BuildVersionNumberField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.BuildVersionNumberField, value) != true)) {
    				this.BuildVersionNumberField = value;
    				this.RaisePropertyChanged("BuildVersionNumber");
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
