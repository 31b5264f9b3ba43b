/*
 * Signals a canceled operation and carries an error code as the base exception's message.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class OperationCanceledException : OperationException
    {
        /// <summary>
        /// Passes the cancel code unchanged, so the message is the bare code; the other
        /// constructors add resource text through GetMessage.
        /// </summary>
        public OperationCanceledException()
            : base(DesktopServiceCodeRepository.ConstantErrorOperationCancel)
        {
        }

        public OperationCanceledException(string code)
            : base(DesktopServiceCodeRepository.GetMessage(code))
        {
        }

        public OperationCanceledException(string code, System.Exception inner)
            : base(DesktopServiceCodeRepository.GetMessage(code), inner)
        {
        }
    }
}
