namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddRemoteByCertificateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public AddRemoteByCertificateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId)(this.results[0]));
            }
        }
    }
}
