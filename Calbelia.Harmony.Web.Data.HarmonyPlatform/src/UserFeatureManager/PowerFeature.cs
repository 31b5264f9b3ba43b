using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract." +
        "UserFeature")]
    public class PowerFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature {

    	private int ConnectedAppPowerOnDelayField;

    	private int DefaultPowerOnDelayField;

    	private bool HasAdditionalActionsField;

    	private long IdField;

    	private bool IsPowerAlwaysOnField;

    	private bool IsPoweredOnBetweenActivitiesField;

    	private int PowerOffActionIdField;

    	private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOffActionsField;

    	private int PowerOnActionIdField;

    	private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOnActionsField;

    	private System.Nullable<int> PowerOnDelayField;

    	private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOnResetActionsField;

    	private string PowerOnResetInputNameField;

    	private int PowerToggleActionIdField;

    	private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerToggleActionsField;

    	private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.PowerType PowerTypeIdField;

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public int ConnectedAppPowerOnDelay {
    		get {
    			return this.ConnectedAppPowerOnDelayField;
    		}
    		set {
    			if ((this.ConnectedAppPowerOnDelayField.Equals(value) != true)) {
    				this.ConnectedAppPowerOnDelayField = value;
    				this.RaisePropertyChanged("ConnectedAppPowerOnDelay");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public int DefaultPowerOnDelay {
    		get {
    			return this.DefaultPowerOnDelayField;
    		}
    		set {
    			if ((this.DefaultPowerOnDelayField.Equals(value) != true)) {
    				this.DefaultPowerOnDelayField = value;
    				this.RaisePropertyChanged("DefaultPowerOnDelay");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public bool HasAdditionalActions {
    		get {
    			return this.HasAdditionalActionsField;
    		}
    		set {
    			if ((this.HasAdditionalActionsField.Equals(value) != true)) {
    				this.HasAdditionalActionsField = value;
    				this.RaisePropertyChanged("HasAdditionalActions");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public long Id {
    		get {
    			return this.IdField;
    		}
    		set {
    			if ((this.IdField.Equals(value) != true)) {
    				this.IdField = value;
    				this.RaisePropertyChanged("Id");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public bool IsPowerAlwaysOn {
    		get {
    			return this.IsPowerAlwaysOnField;
    		}
    		set {
    			if ((this.IsPowerAlwaysOnField.Equals(value) != true)) {
    				this.IsPowerAlwaysOnField = value;
    				this.RaisePropertyChanged("IsPowerAlwaysOn");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public bool IsPoweredOnBetweenActivities {
    		get {
    			return this.IsPoweredOnBetweenActivitiesField;
    		}
    		set {
    			if ((this.IsPoweredOnBetweenActivitiesField.Equals(value) != true)) {
    				this.IsPoweredOnBetweenActivitiesField = value;
    				this.RaisePropertyChanged("IsPoweredOnBetweenActivities");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public int PowerOffActionId {
    		get {
    			return this.PowerOffActionIdField;
    		}
    		set {
    			if ((this.PowerOffActionIdField.Equals(value) != true)) {
    				this.PowerOffActionIdField = value;
    				this.RaisePropertyChanged("PowerOffActionId");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOffActions {
    		get {
    			return this.PowerOffActionsField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.PowerOffActionsField, value) != true)) {
    				this.PowerOffActionsField = value;
    				this.RaisePropertyChanged("PowerOffActions");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public int PowerOnActionId {
    		get {
    			return this.PowerOnActionIdField;
    		}
    		set {
    			if ((this.PowerOnActionIdField.Equals(value) != true)) {
    				this.PowerOnActionIdField = value;
    				this.RaisePropertyChanged("PowerOnActionId");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOnActions {
    		get {
    			return this.PowerOnActionsField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.PowerOnActionsField, value) != true)) {
    				this.PowerOnActionsField = value;
    				this.RaisePropertyChanged("PowerOnActions");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public System.Nullable<int> PowerOnDelay {
    		get {
    			return this.PowerOnDelayField;
    		}
    		set {
    			if ((this.PowerOnDelayField.Equals(value) != true)) {
    				this.PowerOnDelayField = value;
    				this.RaisePropertyChanged("PowerOnDelay");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerOnResetActions {
    		get {
    			return this.PowerOnResetActionsField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.PowerOnResetActionsField, value) != true)) {
    				this.PowerOnResetActionsField = value;
    				this.RaisePropertyChanged("PowerOnResetActions");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public string PowerOnResetInputName {
    		get {
    			return this.PowerOnResetInputNameField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.PowerOnResetInputNameField, value) != true)) {
    				this.PowerOnResetInputNameField = value;
    				this.RaisePropertyChanged("PowerOnResetInputName");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public int PowerToggleActionId {
    		get {
    			return this.PowerToggleActionIdField;
    		}
    		set {
    			if ((this.PowerToggleActionIdField.Equals(value) != true)) {
    				this.PowerToggleActionIdField = value;
    				this.RaisePropertyChanged("PowerToggleActionId");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PowerToggleActions {
    		get {
    			return this.PowerToggleActionsField;
    		}
    		set {
    			if ((object.ReferenceEquals(this.PowerToggleActionsField, value) != true)) {
    				this.PowerToggleActionsField = value;
    				this.RaisePropertyChanged("PowerToggleActions");
    			}
    		}
    	}

    	[System.Runtime.Serialization.DataMemberAttribute()]
    	public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.PowerType PowerTypeId {
    		get {
    			return this.PowerTypeIdField;
    		}
    		set {
    			if ((this.PowerTypeIdField.Equals(value) != true)) {
    				this.PowerTypeIdField = value;
    				this.RaisePropertyChanged("PowerTypeId");
    			}
    		}
    	}
    }
}
