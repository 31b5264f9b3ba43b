/*
 * Reads and writes a list of property dictionaries laid out as repeated records. Each record opens
 * with the list delimiter and an index entry, followed by properties that the IPropertiesParser
 * handles. With list delimiter "unit", key-value delimiter "=" and property delimiter ";",
 * ToString renders two records as "unit=1;a=x;unit=2;a=y;". Parse splits that text on "unit",
 * skips past the property delimiter to drop each leading "=1;" index, and parses the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public class PropertiesListParser : IPropertiesListParser
    {
        private IPropertiesParser _propertiesParser;
        private string _propertiesDelimeter;

        public PropertiesListParser(IPropertiesParser propertiesParser, string propertiesDelimeter)
        {
            _propertiesParser = propertiesParser;
            _propertiesDelimeter = propertiesDelimeter;
        }

        public List<IDictionary<string, string>> Parse( string buffer )
        {
            // The buffer must begin with the list delimiter, compared ignoring case, or a
            // UtilityException is thrown.
            if ( !buffer.StartsWith( _propertiesDelimeter, StringComparison.OrdinalIgnoreCase ) )
            {
                throw new UtilityException( "DS8001", string.Format( "The buffer does not contain delimeter [{0}]", _propertiesDelimeter ) );
            }

            List<IDictionary<string, string>> itemList = new List<IDictionary<string,string>>();

            AddPropertiesToList( buffer, itemList );

            return itemList;
        }

        private void AddPropertiesToList( string buffer, IList<IDictionary<string, string>> itemList )
        {
            string[] items = buffer.Split( new string[] { _propertiesDelimeter }, System.StringSplitOptions.RemoveEmptyEntries );

            foreach ( string item in items )
            {
                int delimIndex = StringUtility.GetIndexOf( item, _propertiesParser.PropertyDelimeter, 0 );
                string substring = item.Substring( delimIndex + _propertiesParser.PropertyDelimeter.Length );
                Dictionary<string, string> itemDict = _propertiesParser.Parse( substring );

                itemList.Add( itemDict );
                // Every record must carry as many properties as the first. The check runs after
                // the add, so the first record is compared with itself, and a mismatch throws
                // partway through the list.
                if ( itemList[ 0 ].Count != itemDict.Count )
                {
                    throw new UtilityException( "DS8001", "Unequal number of properties in dictionaries." );
                }
            }
        }

        public string ToString(List<IDictionary<string, string>> propertiesList)
        {
            StringBuilder buffer = new StringBuilder();

            for (int unitCount = 0 ; unitCount < propertiesList.Count ; unitCount++ )
            {
                String propertyDump = _propertiesParser.ToString(propertiesList[unitCount]);

                buffer.Append(_propertiesParser.ToString(_propertiesDelimeter, (unitCount+1).ToString()) + propertyDump);                       

            }
            return buffer.ToString ();

        }
    }
}
