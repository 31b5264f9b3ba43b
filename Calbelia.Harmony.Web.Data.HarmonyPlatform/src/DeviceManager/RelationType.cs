namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="RelationType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Dat" +
        "aContract.GlobalDeviceData.Data.Protocol.Infrared")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum RelationType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VerySimilarTo = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeratelySimilarTo = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PromotedInFavorOf = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MadeObsoleteFor = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsPrototypeOf = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasPrototype = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Overlapping = 6,
    }
}
