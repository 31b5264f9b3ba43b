namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetGlobalRemoteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetGlobalRemoteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GlobalRemote Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GlobalRemote)(this.results[0]));
            }
        }
    }
}
