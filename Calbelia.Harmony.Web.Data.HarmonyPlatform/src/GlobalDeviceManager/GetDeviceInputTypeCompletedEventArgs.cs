namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDeviceInputTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDeviceInputTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType)(this.results[0]));
            }
        }
    }
}
