namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetProductButtonListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetProductButtonListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ProductButtonList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ProductButtonList)(this.results[0]));
            }
        }
    }
}
