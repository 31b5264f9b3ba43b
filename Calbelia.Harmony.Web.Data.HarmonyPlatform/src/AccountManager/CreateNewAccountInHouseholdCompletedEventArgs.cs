namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreateNewAccountInHouseholdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateNewAccountInHouseholdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Account Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Account)(this.results[0]));
            }
        }
    }
}
