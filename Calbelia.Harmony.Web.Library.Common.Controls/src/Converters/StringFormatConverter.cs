/*
 * Formats the later bound values into the format string given as the first value, as a one-way
 * multi-value converter.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class StringFormatConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Without a first value and at least one argument, formatting is skipped.
            if (values != null && values.Length > 1 && values[0] != null)
            {
                string fmt = values[0] as string;
                if (!String.IsNullOrEmpty(fmt))
                {
                    List<string> args = new List<string>();
                    for (int i = 1; i < values.Length; i++)
                    {
                        // Null arguments become empty strings, so the values {"{0} - {1}", 5,
                        // null} give "5 - ".
                        if (values[i] != null)
                        {
                            args.Add(values[i].ToString()); 
                        }
                        else
                        {
                            args.Add(string.Empty);
                        }
                    }
                    return string.Format(fmt, args.ToArray());
                }
            }

            // A first value that is not a non-empty string is also returned unchanged.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
