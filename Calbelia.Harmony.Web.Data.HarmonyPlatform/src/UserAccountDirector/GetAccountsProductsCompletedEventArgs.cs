namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAccountsProductsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAccountsProductsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductInfo> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductInfo>)(this.results[0]));
            }
        }
    }
}
