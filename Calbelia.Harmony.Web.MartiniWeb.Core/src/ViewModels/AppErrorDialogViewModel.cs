using System;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels
{
    /// <summary>
    /// The error dialog's model: the exception the program raised, its error code and whether the
    /// program stays usable after the dialog closes.
    /// </summary>
    public class AppErrorDialogViewModel : ViewModel
    {
        public Exception RaisedException { get; set; }

        /// <summary>
        /// The program's own exceptions carry a code; any other exception is an unknown error.
        /// </summary>
        public CustomErrorCodes ErrorCode
        {
            get
            {
                BaseException raised = RaisedException as BaseException;
                return raised == null ? CustomErrorCodes.UnknownError : raised.ErrorCode;
            }
        }

        /// <summary>
        /// Only an exception of the program's that asks for it keeps the program going; any other
        /// error ends with a logout.
        /// </summary>
        public bool UIKeepAlive
        {
            get
            {
                BaseException raised = RaisedException as BaseException;
                return raised != null && raised.UIKeepAlive;
            }
        }
    }
}
