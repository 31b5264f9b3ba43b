namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SavePairingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SavePairingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SavePairingResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SavePairingResult)(this.results[0]));
            }
        }
    }
}
