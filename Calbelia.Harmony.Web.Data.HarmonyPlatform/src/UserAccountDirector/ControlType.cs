namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
	[System.Runtime.Serialization.DataContractAttribute(Name="ControlType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
		"s.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum ControlType : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IR = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HID = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CEC = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TCP = 3,
    }
}
