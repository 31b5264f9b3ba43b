namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractDeviceId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.GlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.PrivateGlobalDeviceId))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.PublicGlobalDeviceId))]
    public partial class AbstractDeviceId : Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AbstractId {
    }
}
