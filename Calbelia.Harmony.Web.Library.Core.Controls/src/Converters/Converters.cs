/*
 * Three one-way binding converters that map a bound value to a Visibility or a Style. Two turn a
 * boolean or an enum-like value into Visible or Collapsed, and the third picks between two styles
 * held in dependency properties, depending on whether a collection has items. Each ConvertBack
 * throws, so they only suit bindings that flow from source to target.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a boxed bool, including null, hides the element rather than
            // failing.
            if (value == null || !(value is bool))
                return Visibility.Collapsed;

            bool bValue = (bool)value;

            // If a paramter indicating "true" were passed, toggle the true flag.
            if(parameter != null && bool.Parse(parameter.ToString()))
                bValue = !bValue;

            // With parameter "true", a false value gives Visible and a true value gives Collapsed.
            if (bValue)
                return Visibility.Visible;
            else
                return Visibility.Collapsed; 
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class EnumCompareToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Both null counts as a match, so a missing value with no parameter still shows the
            // element.
            if (value == null && parameter == null)
            {
                return Visibility.Visible;
            }
            else if (value == null || parameter == null)
            {
                return Visibility.Collapsed;
            }
            else if (new List<string>(parameter.ToString().Split(',')).Contains(value.ToString()))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Deriving from DependencyObject lets the two styles be stored as dependency properties, so
    /// they can be assigned or bound where the converter is declared.
    /// </summary>
    public class FaqUrisToStyleConverter : DependencyObject, IValueConverter
    {
        // TitleStyle DependencyProperty
        private static readonly DependencyProperty TitleStyleProperty = DependencyProperty.Register("TitleStyle", typeof(Style), typeof(FaqUrisToStyleConverter), null);
        public Style TitleStyle
        {
            get
            {
                return GetValue(TitleStyleProperty) as Style;
            }

            set
            {
                SetValue(TitleStyleProperty, value);
            }
        }

        // FaqTitleStyle DependencyProperty
        private static readonly DependencyProperty FaqTitleStyleProperty = DependencyProperty.Register("FaqTitleStyle", typeof(Style), typeof(FaqUrisToStyleConverter), null);
        public Style FaqTitleStyle
        {
            get
            {
                return GetValue(FaqTitleStyleProperty) as Style;
            }

            set
            {
                SetValue(FaqTitleStyleProperty, value);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null collection with at least one item gets FaqTitleStyle; null or an empty
            // collection falls back to TitleStyle.
            if (value != null && (value as ICollection).Count > 0)
            {
                return this.FaqTitleStyle;
            }

            return this.TitleStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
