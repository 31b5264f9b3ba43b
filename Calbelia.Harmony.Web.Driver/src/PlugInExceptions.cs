/*
 * Two DesktopServiceException subclasses sharing one constructor shape: a parameterless one that
 * fills in a fixed code, one taking a code, and one that also takes an inner exception.
 */
using System;

namespace Calbelia.Harmony.Web.Driver
{
	public class PlugInNotInstalledException : DesktopServiceException
	{
		public PlugInNotInstalledException() : base("DS1005")
		{
		}

		public PlugInNotInstalledException(string code) : base(code)
		{
		}

		public PlugInNotInstalledException(string code, Exception exception) : base(code, exception)
		{
		}
	}

	public class PlugInNotMatchingVersionException : DesktopServiceException
	{
		/// <summary>
		/// Uses DS1006, not the DS1005 of the class above.
		/// </summary>
		public PlugInNotMatchingVersionException() : base("DS1006")
		{
		}

		public PlugInNotMatchingVersionException(string code) : base(code)
		{
		}

		public PlugInNotMatchingVersionException(string code, Exception exception) : base(code, exception)
		{
		}
	}
}
