/*
 * Subclass of DesktopServiceException adding no members; each constructor forwards its arguments
 * unchanged to the matching base constructor.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Download
{
	public class DataLoadException : DesktopServiceException
	{
		public DataLoadException()
		{
		}

		public DataLoadException(string message) : base(message)
		{
		}

		public DataLoadException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
