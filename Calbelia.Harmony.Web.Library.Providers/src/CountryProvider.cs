/*
 * Builds the country list for a selection control and picks a remote skin for a country code.
 * GetSupportedCountries reads country codes from the public fields of CountryType by reflection
 * and fills each display name from the Countries resources through GetCountryName.
 * SortCountriesList then puts US and CA first and the rest by name, and drops the entry whose name
 * matches that of code "XX". GetCountryName maps "gb" in any letter case to the resource key "UK"
 * before the lookup.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using System.Linq;
using Calbelia.Harmony.Web.Library.Providers.Resources;

namespace Calbelia.Harmony.Web.Library.Providers
{
    public class CountryProvider
    {
        /// <summary>
        /// Compared against the lowercased input code, so this value must stay lowercase.
        /// </summary>
        private const string COUNTRYCODE_GB = "gb";
        private const string COUNTRYCODE_UK = "UK";

        public static List<Country> GetSupportedCountries()
       {
              List<Country> supportedCountries = GetSupportedCountriesList();
              // Names are set on the Country objects in place before sorting, because
              // SortCountriesList orders by Name and finds the entry to remove by comparing names.
              supportedCountries.ForEach(country => { country.Name = GetCountryName(country.Code); });
              return SortCountriesList(supportedCountries);
       }

        private static List<Country> SortCountriesList(List<Country> countryList)
        {
            var topPriorityCountryCodes = new[] {"US", "CA"};
            var countriesSorted = new List<Country>();
            foreach (var code in topPriorityCountryCodes)
            {
                // Single throws InvalidOperationException unless exactly one country has each of
                // these codes, compared case-sensitively with the field names.
                countriesSorted.Add(countryList.Single(c => c.Code == code));
            }

            // Example: codes US, DE, CA, AT give US, CA, then AT and DE in the order of their
            // resource names.
            var orderedCountries = from c in countryList where !topPriorityCountryCodes.Contains(c.Code) orderby c.Name select c;
            countriesSorted.AddRange(orderedCountries);

            // Remove the None from the displayed List to give the user an option to choose
            countriesSorted.Remove((from Item in countriesSorted
                                   where Item.Name == GetCountryName("XX")
                                   select Item).First());

            // First above throws if no entry carries the name looked up for "XX".
            return countriesSorted;
        }
        
       private static List<Country> GetSupportedCountriesList()
       {
              // GetFields returns public fields; the FieldType check below keeps only fields typed
              // as CountryType, and each kept field name becomes a Country code.
              System.Reflection.FieldInfo[] fields = typeof(CountryType).GetFields();
              var countries = new List<Country>();
              foreach (System.Reflection.FieldInfo fi in fields)
              {
                     if (fi.FieldType == typeof(CountryType))
                     {
                            // The test ignores case, so a field named "Unknown" or "UNKNOWN" is
                            // skipped too.
                            if (!fi.Name.ToLower().Equals("unknown")) //remove unknown from the selection
                            {
                                   countries.Add(new Country
                                   {
                                          Code = fi.Name
                                   });
                            }
                     }
              }

              return countries;
       }
       public static string GetCountryName(string countryCode)
       {
           // ResourceManager.GetString uses the current UI culture and returns null when the key
           // is absent, so a code with no resource entry gets a null name.
           return Resources.Countries.ResourceManager.GetString(FixCountryCodeForUK(countryCode));
       }

        private static string FixCountryCodeForUK(string countryCode)
        {
            // Example: "GB" or "gb" becomes "UK"; any other code passes through unchanged, and a
            // null code throws here.
            if(countryCode.ToLower().Equals(COUNTRYCODE_GB))
            {
                countryCode = COUNTRYCODE_UK;
            }
            return countryCode;
        }

        public static RemoteSkin GetRemoteSkin(string countryCode)
       {
           // The match is case-sensitive, so "de" gets Classic; "GB" is not listed and also gets
           // Classic, while "UK" gets Circles.
           switch (countryCode)
           {
               case "AL": //Albania
               case "AD": //Andora
               case "AT": //Austria
               case "BY": //Belarus
               case "BE": //Belgium
               case "BA": //Bosnia-Herzegovina
               case "BG": //Bulgaria
               case "HR": //Croatia
               case "CY": //Cyprus
               case "CZ": //Czech Republic
               case "DK": //Denmark
               case "EE": //Estonia
               case "FI": //Finland
               case "FR": //France
               case "DE": //Germany
               case "GR": //Greece
               case "HU": //Hungary
               case "IS": //Iceland
               case "IE": //Ireland
               case "IT": //Italy
               case "LV": //Latvia
               case "LI": //Liechtenstein
               case "LT": //Lithuania
               case "LU": //Luxembourg
               case "MK": //Macedonia
               case "MT": //Malta
               case "MD": //Moldova
               case "MC": //Monaco
               case "NL": //Netherlands
               case "NO": //Norway
               case "PL": //Poland
               case "PT": //Portugal
               case "RO": //Romania
               case "RU": //Russia
               case "SM": //San Marino
               case "SK": //Slovakia
               case "SI": //Slovenia
               case "ES": //Spain
               case "TR": //Turkey
               case "UA": //Ukraine
               case "UK": //United Kingdom
               case "VA": //Vatican City
               case "CH": //Switzerland
                   return RemoteSkin.Circles;
               default:
                   return RemoteSkin.Classic;
           }
       }
    }
}
