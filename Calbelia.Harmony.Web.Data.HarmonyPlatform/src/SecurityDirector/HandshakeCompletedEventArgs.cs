namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class HandshakeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public HandshakeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public LinkHandshakeResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((LinkHandshakeResponse)(this.results[0]));
            }
        }
    }
}
