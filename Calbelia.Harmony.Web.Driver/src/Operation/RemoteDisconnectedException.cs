/*
 * Signals that the remote side disconnected during an operation and carries an error code as the
 * base exception's message.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class RemoteDisconnectedException : OperationException
    {
        /// <summary>
        /// Passes the disconnect code unchanged as the message; the other constructors add resource
        /// text through GetMessage.
        /// </summary>
        public RemoteDisconnectedException()
            : base(DesktopServiceCodeRepository.ConstantErrorOperationDisconnect)
        {
        }

        public RemoteDisconnectedException(string code)
            : base(DesktopServiceCodeRepository.GetMessage(code))
        {
        }

        public RemoteDisconnectedException(string code, System.Exception inner)
            : base(DesktopServiceCodeRepository.GetMessage(code), inner)
        {
        }
    }
}
