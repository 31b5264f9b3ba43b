/*
 * Provides Int32.MaxValue and uppercase invariant hex formatting under Java names; 255 gives "FF".
 */
using System;
using System.Globalization;

namespace nu.validator.htmlparser.impl
{
	internal static class Integer
	{
		public const int MAX_VALUE = Int32.MaxValue;
		
		public static String toHexString(Int32 value)
		{
			return value.ToString("X", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
