/*
 * Turns a bound command name into its localized display name. It uses the same reserved-word
 * reverse lookup as CommandDescriptionConverter, but keeps its own static map.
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
    public class CommandNameConverter : AbstractResourceConverter
    {
        #region Instance Variables

        /// <summary>
        /// Kept apart from CommandDescriptionConverter's map, although both are filled from the
        /// same resources on their own first use.
        /// </summary>
        private static Dictionary<string, string> reservedWordsLookup;

        #endregion //Instance Variables

        #region Overrides of AbstractResourceConverter

        protected override ResourceManager ResourceManager { get { return Commands.ResourceManager; } }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from the raw value means a non-string input is returned unchanged.
            object retVal = value;
            string stringValue = retVal as string;
            if (stringValue != null)
            {
                // convert reserved words back to the original string
                if (reservedWordsLookup == null)
                {
                    reservedWordsLookup = new Dictionary<string, string>();
                    // Filled under the culture current at first use. A repeated resource value
                    // makes Add throw.
                    foreach (System.Collections.DictionaryEntry resource in CommandsReservedWords.ResourceManager.GetResourceSet(Thread.CurrentThread.CurrentCulture, true, true))
                    {
                        reservedWordsLookup.Add(resource.Value as string, resource.Key as string);
                    }
                }

                if (reservedWordsLookup.ContainsKey(stringValue))
                {
                    stringValue = reservedWordsLookup[stringValue];
                }

                // When no resource matches, this falls back to the original input, not to the
                // reverse-mapped key.
                retVal = ResourceManager.GetString(stringValue) ?? value;
            }
            return retVal;
        }

        #endregion //Overrides of AbstractResourceConverter

    }
}
