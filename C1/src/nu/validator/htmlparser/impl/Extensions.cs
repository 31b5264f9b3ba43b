/*
 * Adds lowercase, Java-named extension methods over .NET strings, StringBuilder, Dictionary and
 * Exception, so callers using those names run against the .NET types. Each one delegates directly
 * to the matching .NET member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace nu.validator.htmlparser.impl
{
	internal static class Extensions
	{
		public static string intern(this String str)
		{
			return String.Intern(str);
		}

		public static int length(this String str)
		{
			return str.Length;
		}

		public static char charAt(this String str, int i)
		{
			return str[i];
		}

		public static bool equals(this string str, string str2)
		{
			return str.Equals(str2);
		}

		public static char[] toCharArray(this String str)
		{
			return str.ToCharArray();
		}

		public static StringBuilder append(this StringBuilder stringBuilder, char c)
		{
			return stringBuilder.Append(c);
		}

		public static String toString(this StringBuilder stringBuilder)
		{
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Uses an ordinal comparison, so the result does not depend on culture.
		/// </summary>
		public static bool startsWith(this String str, String value)
		{
			return str.StartsWith(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// A missing key returns default(U), which cannot be told apart from a stored default
		/// value.
		/// </summary>
		public static U get<T,U>(this Dictionary<T, U> dictionary, T key)
		{
			U value;
			if(dictionary.TryGetValue(key, out value))
			{
				return value;
			}

			return default(U);
		}

		/// <summary>
		/// Overwrites any existing entry and returns the previous value, or default(U) when the key
		/// was absent.
		/// </summary>
		public static U put<T,U>(this Dictionary<T,U> dictionary, T key, U value)
		{
			var oldValue = dictionary.get(key);
			dictionary[key] = value;

			return oldValue;
		}

		public static void clear<T,U>(this Dictionary<T,U> dictionary)
		{
			dictionary.Clear();
		}

		public static String getMessage(this Exception ex)
		{
			return ex.Message;
		}

		/// <summary>
		/// Counts milliseconds from the Unix epoch using local clock time from DateTime.Now.
		/// </summary>
		public static long currentTimeMillis()
		{
			return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds;
		}
	}
}
