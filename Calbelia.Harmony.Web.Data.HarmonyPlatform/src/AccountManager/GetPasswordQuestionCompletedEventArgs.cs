namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPasswordQuestionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPasswordQuestionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetPasswordQuestionResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetPasswordQuestionResult)(this.results[0]));
            }
        }
    }
}
