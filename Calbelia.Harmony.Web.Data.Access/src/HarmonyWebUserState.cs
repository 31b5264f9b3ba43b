using System;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.Access
{
    #region HarmonyWebUserState

    /// <summary>
    /// Criar as its used to pass on this object to the response handler as the user state.
    /// Such a type is required from our client communicator as it needs to process the 
    /// user state for an exception and it needs to be casting to this type
    /// </summary>
    public class HarmonyWebUserState
    {
        /// <summary>
        /// Both fields are typed object so any caller state and callback can travel through an
        /// async call. The receiver has to cast them back.
        /// </summary>
        private object m_UserState;
        private object m_Callback;

        /// <summary>
        /// Userstate for async call.
        /// </summary>
        public object UserState
        {
            get { return m_UserState; }
            set { m_UserState = value; }
        }

        /// <summary>
        /// Callback at the upper level.
        /// </summary>
        public object Callback
        {
            get { return m_Callback; }
            set { m_Callback = value; }
        }

        /// <summary>
        /// Neither argument is checked, so null values are stored as given.
        /// </summary>
        public HarmonyWebUserState(object userState, object callback)
        {
            UserState = userState;
            Callback = callback;
        }

        /// <summary>
        /// A handler for a shared client's completion event that passes on only the completion
        /// carrying this user state and then detaches itself, so overlapping calls of the same
        /// operation are each answered once.
        /// </summary>
        public EventHandler<T> HandlerFor<T>(EventHandler<T> completed, Action<EventHandler<T>> detach) where T : AsyncCompletedEventArgs
        {
            EventHandler<T> handler = null;
            handler = (sender, e) =>
            {
                if (!object.ReferenceEquals(e.UserState, this)) return;
                detach(handler);
                completed(sender, e);
            };
            return handler;
        }
    }

    #endregion HarmonyWebUserState

    #region ResponseData

    /// <summary>
    /// Custom implementation of an EventArgs class.
    /// Use this as the object we pass all event properties with to the OnCompleted
    /// method in http communicator
    /// </summary>
    public class ResponseData
    {
        /// <summary>
        /// This is a plain holder. A null Error means the call reported no exception.
        /// </summary>
        private bool m_Cancelled;
        private System.Exception m_Error;
        private object m_UserState;

        public bool Cancelled
        {
            get { return m_Cancelled; }
            set { m_Cancelled = value; }
        }

        public System.Exception Error
        {
            get { return m_Error; }
            set { m_Error = value; }
        }

        public object UserState
        {
            get { return m_UserState; }
            set { m_UserState = value; }
        }

        /// <summary>
        /// An implementation of a response object for async access
        /// we take objects and for our UserState - the HarmonyWebUserState as sent
        /// and covert each of the objects into a property
        /// </summary>
        /// <param name="cancelled"></param>
        /// <param name="error"></param>
        /// <param name="userState"></param>
        public ResponseData(bool cancelled, System.Exception error, object userState)
        {
            Cancelled = cancelled;
            Error = error;
            UserState = userState;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Cancelled: [" + Cancelled.ToString() + "] ");
            // The stack trace of Error is logged rather than its message. A null Error or
            // UserState gives empty brackets, for example "Cancelled: [False] Error: [] UserState:
            // [] ".
            sb.Append("Error: [" + (Error == null ? string.Empty : Error.StackTrace) + "] ");
            sb.Append("UserState: [" + ((UserState == null) ? string.Empty : UserState.ToString()) + "] ");

            return sb.ToString();
        }
    }

    #endregion ResponseData
}
