/*
 * Operation exception type whose constructors turn a code into the message passed to
 * OperationException.
 */
using System;


namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class HBusCommandNoResponseException : OperationException
    {
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public HBusCommandNoResponseException()
            : base("DS9001")
        {
        }
        /// <summary>
        /// This overload and the one with an inner exception resolve the code through
        /// DesktopServiceCodeRepository; the parameterless constructor passes DS9001 to the base
        /// unchanged.
        /// </summary>
        public HBusCommandNoResponseException(string code) : base(DesktopServiceCodeRepository.GetMessage(code))
        {
        }
        public HBusCommandNoResponseException(string code, System.Exception inner)
            : base(DesktopServiceCodeRepository.GetMessage(code), inner)
        {
        }
    }
}
