using System;

namespace Calbelia.Harmony.Web.Library.Common.CustomExceptions
{
    /// <summary>
    /// The program's own errors: each carries the code shown to the user, and may ask the error
    /// dialog to keep the program going instead of ending with a logout.
    /// </summary>
    public class BaseException : Exception
    {
        public CustomErrorCodes ErrorCode { get; set; }

        public bool UIKeepAlive { get; set; }

        /// <summary>
        /// A message given by the thrower; when set it is the exception's message.
        /// </summary>
        public string CustomMessage { get; set; }

        public override string Message
        {
            get { return CustomMessage ?? base.Message; }
        }
    }
}
