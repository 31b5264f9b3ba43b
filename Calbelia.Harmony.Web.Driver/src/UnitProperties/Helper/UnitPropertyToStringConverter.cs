using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.UnitProperties.Helper
{
    /// <summary>
    /// Helper class to convert between UnitProperty enum and associate string names
    /// </summary>
    public static class UnitPropertyToStringConverter
    {
        /// <summary>
        /// UnitProperty instance to String map
        /// </summary>
        private static Dictionary<UnitProperty, string> mapEnumToProperty;

        /// <summary>
        /// String name to UnitProperty instance map
        /// </summary>
        private static Dictionary<string, UnitProperty> mapPropertyToEnum;

        /// <summary>
        /// Converts a UnitProperty enum value into an associate string value
        /// If no matching property is found, throws an exception
        /// </summary>
        /// <param name="unitProperty">The UnitProperty value to convert</param>
        /// <returns>The converted string value</returns>
        public static string Convert(UnitProperty unitProperty)
        {
            // Throws for any enum value without a mapping; only three properties are mapped.
            if (mapEnumToProperty.ContainsKey(unitProperty))
            {
                return mapEnumToProperty[unitProperty];
            }

            throw new Exception("There is no correspond property to the enum value");
        }

        /// <summary>
        /// Converts a string property value into an associate UnitProperty enum value
        /// If no matching enum is found, throws an exception
        /// </summary>
        /// <param name="unitProperty">The sting value to convert</param>
        /// <returns>The converted UnitProperty value</returns>
        public static UnitProperty Convert(string unitProperty)
        {
            // The string lookup is case-sensitive, so the names must match the lower-case keys
            // exactly.
            if (mapPropertyToEnum.ContainsKey(unitProperty))
            {
                return mapPropertyToEnum[unitProperty];
            }

            throw new Exception("There is no correspond property to the enum value");
        }

        //Constructor to setup the static fields
        static UnitPropertyToStringConverter()
        {
            //String values for options
            const string DISCOVERY_SERVICE_LINK = "discovery_service_link";
            // Both maps are filled from the same constants so each direction stays the exact
            // inverse of the other; a new property must be added to both.
            const string HOST_NAME = "host_name";
            const string ACCOUNT_EMAIL = "account_email";

            //Setup mapping from UnitProperty to associated unit property string names
            mapEnumToProperty = new Dictionary<UnitProperty, string>();
            mapEnumToProperty.Add(UnitProperty.DiscoveryServiceAddress, DISCOVERY_SERVICE_LINK);
            mapEnumToProperty.Add(UnitProperty.UnitName, HOST_NAME);
            mapEnumToProperty.Add(UnitProperty.AccountEmail, ACCOUNT_EMAIL);

            //Setup mapping from associated unit property string names to UnitProperty enum values
            mapPropertyToEnum = new Dictionary<string, UnitProperty>();
            mapPropertyToEnum.Add(DISCOVERY_SERVICE_LINK, UnitProperty.DiscoveryServiceAddress);
            mapPropertyToEnum.Add(HOST_NAME, UnitProperty.UnitName);
            mapPropertyToEnum.Add(ACCOUNT_EMAIL, UnitProperty.AccountEmail);
        }
    }
}
