/*
 * Exception for a missing unit template, passing an error code, optional cause or extra text to
 * its base class.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Unit
{
	public class UnitTemplateNotFoundException : DesktopServiceRuntimeException
	{
		/// <summary>
		/// Without arguments the code is always "DS4001".
		/// </summary>
		public UnitTemplateNotFoundException()
			: base("DS4001")
		{
		}

		public UnitTemplateNotFoundException(string code)
			: base(code)
		{
		}

		public UnitTemplateNotFoundException(string code, Exception exception)
			: base(code, exception)
		{
		}

		public UnitTemplateNotFoundException(string code, string extraInfo)
			: base(code, extraInfo)
		{
		}
	}
}
