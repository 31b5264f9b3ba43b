namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDeviceVersionId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts." +
        "Data")]
    public partial class GlobalDeviceVersionId : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId {

    	private bool IsDefaultField;

    	private long VersionIdField;

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public bool IsDefault {
    		get {
    			return this.IsDefaultField;
    		}
    		set {
    			if ((this.IsDefaultField.Equals(value) != true)) {
    				this.IsDefaultField = value;
    				this.RaisePropertyChanged("IsDefault");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public long VersionId {
    		get {
    			return this.VersionIdField;
    		}
    		set {
    			if ((this.VersionIdField.Equals(value) != true)) {
    				this.VersionIdField = value;
    				this.RaisePropertyChanged("VersionId");
    			}
    		}
    	}
    }
}
