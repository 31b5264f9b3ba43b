namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MigrateDevicesAndActivitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public MigrateDevicesAndActivitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MigrateHarmonyPlatformDevicesAndActivitiesResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MigrateHarmonyPlatformDevicesAndActivitiesResponse)(this.results[0]));
            }
        }
    }
}
