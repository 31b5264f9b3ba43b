namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum InputType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discrete = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuDiscrete = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuToggle = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiMethod = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleInput = 6,
    }
}
