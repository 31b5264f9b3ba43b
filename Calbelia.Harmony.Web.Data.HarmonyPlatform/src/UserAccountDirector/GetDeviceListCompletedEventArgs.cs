namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDeviceListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDeviceListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList)(this.results[0]));
            }
        }
    }
}
