/*
 * Declares a two-way conversion contract between an array of source values and a single combined
 * value.
 */
using System;
using System.Globalization;

namespace Calbelia.Harmony.Web.Library.Common.MultiBinding
{
    /// <summary>
    /// Providing multi value converter interface.
    /// </summary>
    public interface IMultiValueConverter
    {
        object Convert(object[] values,
        Type targetType,
        object parameter,
        CultureInfo culture);

        /// <summary>
        /// Reverse direction of Convert: takes one value and an array of target types, and returns
        /// an array of values.
        /// </summary>
        object[] ConvertBack(object value,
        Type[] targetType,
        object parameter,
        CultureInfo culture);
    }
}
