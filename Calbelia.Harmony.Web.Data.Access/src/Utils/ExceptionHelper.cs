/*
 * Turns service failures into the library's custom exceptions, and both methods always throw, so
 * neither returns normally. A fault reply becomes an application exception that carries the given
 * code and the fault message. Any other error, including a null one, becomes a server
 * communication exception.
 */
using System;
using System.ServiceModel;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Data.Access.Utils
{
	public class ExceptionHelper
	{
		public static void RaiseDataAccessException(Exception exception, CustomErrorCodes errorCode)
		{
	        if (exception is FaultException)
	        {
	            ApplicationException appException = new ApplicationException();
	            appException.ErrorCode = errorCode;
	            // The fault's message goes to SetCustomErrorCode along with the code set just
	            // above it.
	            appException.SetCustomErrorCode(exception.Message);
	            throw appException;
	        }

	        ServerCommunicationException comException = new ServerCommunicationException { ErrorCode = errorCode };
	        throw comException;
	    }

        public static void RaiseHubException(String errorCode, CustomErrorCodes defaultErrorCode, bool uiKeepAlive)
        {
            ApplicationException appException = new ApplicationException();
            appException.ErrorCode = defaultErrorCode;
            appException.UIKeepAlive = uiKeepAlive;
            // Hub errors always become application exceptions, whatever the string code holds.
            appException.SetHubErrorCode(errorCode);
            throw appException;
        }
    }
}
