/*
 * Exception type derived straight from Exception; its three constructors pass message and inner
 * exception unchanged to the base.
 */
using System;

namespace Calbelia.Harmony.Web.Driver
{
	public class DesktopServiceIgnoreException : Exception
	{
		public DesktopServiceIgnoreException()
		{
		}

		public DesktopServiceIgnoreException(string message) : base(message)
		{
		}

		public DesktopServiceIgnoreException(string message, Exception ex) : base(message, ex)
		{
		}
	}
}
