/*
 * Event data that may carry an exception. The parameterless constructor leaves Error null, so
 * handlers must check it before using it.
 */
using System;

namespace Calbelia.Harmony.Web.Driver
{
    public class DesktopServiceEventArgs : EventArgs
    {
        #region Constructor

        public DesktopServiceEventArgs()
        {
        }

        public DesktopServiceEventArgs(Exception exception)
        {
            Error = exception;
        }

        #endregion

        #region Properties

        public Exception Error { get; set; }

        #endregion
    }
}
