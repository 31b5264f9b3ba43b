namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RefineActivityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RefineActivityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RefineActivityResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RefineActivityResponse)(this.results[0]));
            }
        }
    }
}
