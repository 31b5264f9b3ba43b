/*
 * DesktopServiceException subclass adding no members; its four constructors forward a code, an
 * extra string or an inner exception unchanged to the base.
 */
using Calbelia.Harmony.Web.Driver;
using System;

namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
	public class InvalidIRDataException : DesktopServiceException
	{
		public InvalidIRDataException()
		{
		}

		public InvalidIRDataException(string code) : base(code)
		{
		}

		public InvalidIRDataException(string code, string info) : base(code, info)
		{
		}

		public InvalidIRDataException(string code, Exception error) : base(code, error)
		{
		}
	}
}
