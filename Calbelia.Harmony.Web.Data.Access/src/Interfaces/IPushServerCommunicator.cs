using System;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Communicates with the Push Server
    /// </summary>
    public interface IPushServerCommunicator
    {
        /// <summary>
        /// Pushes a sync notification to the remote with the given jabberId.
        /// </summary>
        /// <param name="jabberId">Jabber Id of the remote to send the push to.</param>
        /// <param name="discoveryServiceAddress">Discovery service address where the Push Server can 
        /// retrieve Harmony Link port from.
        /// </param>
        void PushSyncNotification(string jabberId, string discoveryServiceAddress);

        /// <summary>
        /// Event handler for the OnPushServerException event.
        /// The Client application should be subscribed to
        /// this event to find out when push server exceptions
        /// take place.
        /// </summary>
        event EventHandler<EventArgs<String>> OnPushServerException;
    }
}
