/*
 * Turns a bound command name into its localized description text. A string input is first mapped
 * back through the reserved-word resources, from resource value to resource key. The matching key
 * plus the suffix "Description" is then looked up in the Commands resources. Input that is not a
 * string produces null.
 */
using System;
using System.Globalization;
using System.Resources;
using C1.Silverlight;
using System.Collections.Generic;
using System.Threading;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Resources;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Converters
{
    public class CommandDescriptionConverter : AbstractResourceConverter
    {
        #region Instance Variables

        /// <summary>
        /// Static, so every instance of this converter shares one map from reserved-word text to
        /// its resource key. The map is filled on the first string conversion and never rebuilt.
        /// </summary>
        private static Dictionary<string, string> reservedWordsLookup;

        #endregion //Instance Variables

        #region Overrides of AbstractResourceConverter

        protected override ResourceManager ResourceManager { get { return Commands.ResourceManager; } }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object retVal = null;
            string stringValue = value as string;
            if (stringValue != null)
            {
                // convert reserved words back to the original string
                if (reservedWordsLookup == null)
                {
                    reservedWordsLookup = new Dictionary<string, string>();
                    // Filled from the culture current at the first call, so a later culture change
                    // does not refresh the map. Dictionary.Add throws if two resources share the
                    // same value.
                    foreach (System.Collections.DictionaryEntry resource in CommandsReservedWords.ResourceManager.GetResourceSet(Thread.CurrentThread.CurrentCulture, true, true))
                    {
                        reservedWordsLookup.Add(resource.Value as string, resource.Key as string);
                    }
                }

                if (reservedWordsLookup.ContainsKey(stringValue))
                {
                    stringValue = reservedWordsLookup[stringValue];
                }

                // An input X looks up the key "XDescription", and the result is null when that
                // resource is missing.
                retVal = ResourceManager.GetString(stringValue + "Description");
            }
            return retVal;
        }

        #endregion //Overrides of AbstractResourceConverter

    }
}
