namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddRemoteByModeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public AddRemoteByModeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public RemoteId Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((RemoteId)(this.results[0]));
            }
        }
    }
}
