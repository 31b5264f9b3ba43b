namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRestCommandListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetRestCommandListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CompileRequest Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CompileRequest)(this.results[0]));
            }
        }
    }
}
