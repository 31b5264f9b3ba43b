/*
 * Turns a bound value into a localized string, using the value's text as a key into a resource
 * manager that each subclass supplies. Binding back is not supported.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public abstract class AbstractResourceConverter : IValueConverter
    {
		#region Properties

        protected abstract ResourceManager ResourceManager { get; }

		#endregion

		#region Public Methods
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result = value;

            if (value != null)
            {
                // When GetString finds no entry it returns null, so the original value passes
                // through unchanged.
                result = this.ResourceManager.GetString(value.ToString()) ?? value;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

		#endregion
	}
}
