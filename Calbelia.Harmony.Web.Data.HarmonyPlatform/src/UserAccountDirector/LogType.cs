namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    
    
    /// <summary>
    /// The kinds of user data log that SubmitUserDataLogs takes as its int logType, numbered as the
    /// web LogType.
    /// </summary>
    public static class LogType {
        
        public const int MyHarmony = 9;
    }
}
