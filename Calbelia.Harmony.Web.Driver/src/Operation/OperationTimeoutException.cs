/*
 * OperationException subclass adding no members; two of its constructors supply the fixed code
 * DS5005 themselves.
 */
using Calbelia.Harmony.Web.Driver;
using System;

namespace Calbelia.Harmony.Web.Driver.Operation
{
	public class OperationTimeoutException : OperationException
	{
		public OperationTimeoutException() : base("DS5005")
		{
		}

		/// <summary>
		/// The argument is passed after DS5005 rather than in its place.
		/// </summary>
		public OperationTimeoutException(string extraInfo) : base("DS5005", extraInfo)
		{
		}

		public OperationTimeoutException(string code, Exception inner) : base(code, inner)
		{
		}
	}
}
