/*
 * Evaluates a small text expression to true or false: either one comparison using == or !=, or a
 * single bare value. A comparison is split around the first operator found. It is compared as
 * integers when both sides read as numbers, and as exact strings otherwise. A bare value is true
 * for "true", "1" or any nonzero decimal or hex integer.
 */
using System;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Helper
{
    public static class BoolExpression
    {
        private const string Equal = "==";
        private const string NotEqual = "!=";

        public static bool IsTrue(string expression)
        {
            // "==" is searched before "!=", so the operator chosen depends on list order, not on
            // position in the text.
            var indexDef = IndexOf(expression);
            if (indexDef != null)
            {
                string leftExpression = expression.Substring(0, indexDef.Index).Trim();
                string rightExpression = expression.Substring(indexDef.Index + indexDef.Operator.Length).Trim();
                // Only the right side is checked for a second operator: "a != b == c" splits at
                // "==" and compares the string "a != b" with "c".
                if (IndexOf(rightExpression) != null)
                {
                    throw new RomBuildException("DS3000", "Does not support more than one operator within a bool expression");
                }

                if (IsNumber(leftExpression) && IsNumber(rightExpression))
                {
                    // "0x10 == 16" becomes 16 == 16 and is true. A side such as "1.5" passes
                    // IsNumber but makes Convert.ToInt32 throw.
                    return Compare(GetIntValue(leftExpression), indexDef.Operator, GetIntValue(rightExpression));
                }
                // The string comparison is case-sensitive, so "ABC == abc" is false.
                return Compare(leftExpression, indexDef.Operator, rightExpression);
            }
            return GetBoolValue(expression.Trim());
        }

        private static IndexDef IndexOf(string expre)
        {
            string[] operators = new[] { Equal, NotEqual };
            foreach (var item in operators)
            {
                int index = StringUtility.GetIndexOf(expre, item, 0);
                if (index != -1)
                {
                    return new IndexDef() { Index = index, Operator = item };
                }
            }
            return null;
        }

        private static bool Compare(object val1, string op, object val2)
        {
            if (op == Equal)
            {
                return val1.Equals(val2);
            }
            if (op == NotEqual)
            {
                return !val1.Equals(val2);
            }
            throw new RomBuildException("DS3000",
                string.Format(CultureInfo.CurrentCulture, "Not supported operator '{0}' in bool expression", op));
        }

        private static bool IsNumber(string val)
        {
            CultureInfo cultureInfo = CultureInfo.CurrentCulture;
            if (val.ToLower(cultureInfo).StartsWith("0x", StringComparison.Ordinal))
            {
                return true;
            }

            double doubleVal;
            return Double.TryParse(val, out doubleVal);
        }

        private static int GetIntValue(string val)
        {
            if (val.ToLower(CultureInfo.CurrentCulture).StartsWith("0x", StringComparison.Ordinal))
            {
                return Convert.ToInt32(val, 16);
            }
            return Convert.ToInt32(val, CultureInfo.CurrentCulture);
        }

        private static bool GetBoolValue(string val)
        {
            val = val.ToLower(CultureInfo.CurrentCulture);

            if (val == "true" || val == "1")
            {
                return true;
            }
            // "0x0" gives false, and "0x1F" gives true.
            if (val.StartsWith("0x", StringComparison.Ordinal))
            {
                return Convert.ToInt32(val, 16) != 0;
            }
            try
            {
                // "2" is true and "0" is false. Text such as "false" or "yes" throws
                // FormatException and ends as false, while the OverflowException from an
                // out-of-range number is not caught.
                int intVal = Convert.ToInt32(val, CultureInfo.CurrentCulture);
                return intVal != 0;
            }
            catch (FormatException)
            {
            }

            return false;
        }

        internal class IndexDef
        {
            public int Index { get; set; }
            public string Operator { get; set; }
        }
    }
}
