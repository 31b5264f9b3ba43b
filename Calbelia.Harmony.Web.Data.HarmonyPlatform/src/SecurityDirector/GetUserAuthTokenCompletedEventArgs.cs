namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUserAuthTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetUserAuthTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public UserAuthTokenResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((UserAuthTokenResponse)(this.results[0]));
            }
        }
    }
}
