namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// HarmonyConfig
    /// </summary>
    public class HarmonyConfig
    {
        private XDocument m_Config;

        /// <summary>
        /// Initializes a new instance of the HarmonyConfig class
        /// </summary>
        /// <param name="config">XDocument</param>
        public HarmonyConfig(XDocument config)
        {
            m_Config = config;
        }

        /// <summary>
        /// Gets the config XML as string
        /// </summary>
        /// <returns>Config string</returns>
        public string Xml()
        {
            var stringBuilder = new StringBuilder();

            var xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;

            System.Xml.XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, xmlWriterSettings);

            m_Config.WriteTo(xmlWriter);
            xmlWriter.Flush();

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets root element
        /// </summary>
        /// <returns>Root element</returns>
        public XElement Root()
        {
            return m_Config.Root;
        }

        /// <summary>
        /// Gets option by a key
        /// </summary>
        /// <param name="option">Option key</param>
        /// <param name="defaultValue">Default value of option</param>
        /// <returns>Returns option's value</returns>
        public string OptionAsString(string option, string defaultValue)
        {
            // A null document always gives the default, so a config without data behaves as if
            // every option were missing.
            if (m_Config == null)
            {
                return defaultValue;
            }

            // CONFIGURATION is looked up as a direct child of the document, which means it must be
            // the root element.
            var configurationElement = m_Config.Element("CONFIGURATION");

            if (configurationElement != null)
            {
                foreach (XElement configOptionElement in configurationElement.Elements("CONFIGOPTION"))
                {
                    // Keys match exactly, including case. The first match wins, and an option
                    // without KEY or VALUE throws a NullReferenceException.
                    if (configOptionElement.Element("KEY").Value.Equals(option))
                    {
                        return configOptionElement.Element("VALUE").Value;
                    }
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets option value by key as a number
        /// </summary>
        /// <param name="option">Option key</param>
        /// <param name="defaultValue">Default value of option</param>
        /// <returns>Returns option's value as a number</returns>
        public int OptionAsNumber(string option, int defaultValue)
        {
            string defaultValueString = Convert.ToString(defaultValue, CultureInfo.CurrentCulture);

            // The default is passed as a string so that a missing option and a present one go
            // through the same conversion.
            string value = OptionAsString(option, defaultValueString);

            if (value != null)
            {
                // A present but non-numeric value throws instead of falling back to the default.
                return Convert.ToInt32(value, CultureInfo.CurrentCulture);
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets option value by key as a Boolean
        /// </summary>
        /// <param name="option">Option key</param>
        /// <param name="defaultValue">Default value of option</param>
        /// <returns>Returns option's value as a Boolean</returns>
        public bool OptionAsBoolean(string option, bool defaultValue)
        {
            // Converting a bool gives "True" or "False", which the lower-case comparison below
            // accepts, so the default survives the round trip.
            string defaultValueString = Convert.ToString(defaultValue, CultureInfo.CurrentCulture);

            string value = OptionAsString(option, defaultValueString);

            return ConvertStringToBoolean(value, defaultValue);
        }

        private static bool ConvertStringToBoolean(string value, bool defaultValue)
        {
            // Accepts 1 or 0 and true or false in any case; any other text gives the default.
            if (value.Equals("1"))
            {
                return true;
            }

            if (value.Equals("0"))
            {
                return false;
            }

            string lowerValue = value.ToLower(CultureInfo.CurrentCulture);
            if (lowerValue.Equals("true"))
            {
                return true;
            }

            if (lowerValue.Equals("false"))
            {
                return false;
            }

            return defaultValue;
        }
    }
}
