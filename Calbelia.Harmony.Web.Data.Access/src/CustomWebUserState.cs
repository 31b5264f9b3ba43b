namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// This custom class is used to send user state information in a web request.
    /// This is used in most client request so that the complete HarmonyPlatform API is available for consumption
    /// </summary>
    public class CustomWebUserState
    {
        /// <summary>
        /// Async calls carry a single user-state object, so this holds two untyped values in that
        /// slot; readers must cast them back.
        /// </summary>
        private object m_UserState1;
        private object m_UserState2;

        public object UserState1
        {
            get { return m_UserState1; }
            set { m_UserState1 = value; }
        }

        public object UserState2
        {
            get { return m_UserState2; }
            set { m_UserState2 = value; }
        }
    }
}
