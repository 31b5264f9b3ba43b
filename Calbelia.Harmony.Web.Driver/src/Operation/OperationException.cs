using System;

#if SLIM
using Calbelia.Client.AccessHandling.DesktopServices;
#else
#endif

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class OperationException : DesktopServiceException
    {
        public const string ConstantErrDs5008 = DesktopServiceCodeRepository.ConstantErrorOperationSimpleDummyEngineError;
        public const string ConstantErrDs5013 = DesktopServiceCodeRepository.ConstantErrorOperationOngoing;

        public OperationException()
            : base("DS5001")
        {
        }

        public OperationException(string code)
            : base(code)
        {
        }

        public OperationException(string code, string extraInfo)
            : base(code, extraInfo)
        {
        }

        public OperationException(string code, Exception inner)
            : base(code, inner)
        {
        }
    }
}
