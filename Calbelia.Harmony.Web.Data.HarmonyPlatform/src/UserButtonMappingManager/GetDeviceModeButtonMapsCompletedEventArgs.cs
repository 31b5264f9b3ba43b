namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDeviceModeButtonMapsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDeviceModeButtonMapsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap>)(this.results[0]));
            }
        }
    }
}
