namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetInputInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetInputInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation>)(this.results[0]));
            }
        }
    }
}
