using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Helper;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// DependencyManager class resolves the _external dependencies of the Xml data.
    /// The variable are prefixed with "%%" in the Xml, for e.g. %%EXTERNALVARIABLE%% 
    /// In the api user needs to provide these external values. 
    /// </summary>
    public class DependencyManager
    {
        #region const keys
        // dependency key names for internal use
        /// <summary>
        /// Constant Property Prefix
        /// </summary>
        public const string ConstantPropertyPrefix = "%%";
        /// <summary>
        /// Constant Unknown Number Of Packets Value
        /// </summary>
        public const int ConstantUnknownNumberOfPacketsValue = -1;
        /// <summary>
        /// Constant Packet Padding
        /// </summary>
        public const char ConstantPacketPadding = '0';
        /// <summary>
        /// Constant File Size
        /// </summary>
        public const string ConstantFileSize = "file.size";
        /// <summary>
        /// Constant Sys Time File Size
        /// </summary>
        public const string ConstantSysTimeFileSize = "file.systimesize";
        /// <summary>
        /// Constant File Data
        /// </summary>
        public const string ConstantFileData = "file.data";
        /// <summary>
        /// Constant Remote Request Packet Length
        /// </summary>
        public const string ConstantRemoteRequestPacketLength = "remote.request.packet.length";
        /// <summary>
        /// Constant Remote Response Packet Length
        /// </summary>
        public const string ConstantRemoteResponsePacketLength = "remote.response.packet.length";
        /// <summary>
        /// Constant Remote Firmware Type
        /// </summary>
        public const string ConstantRemoteFirmwareType = "remote.firmware.type";
        /// <summary>
        /// Constant Unknown Number Of Packets
        /// </summary>
        public const string ConstantUnknownNumberOfPackets = "unknown.number.of.received.packets";
        /// <summary>
        /// Constant Checksum Seed
        /// </summary>
        public const string ConstantChecksumSeed = "file.checksum.seed";
        /// <summary>
        /// Constant Checksum Offset
        /// </summary>
        public const string ConstantChecksumOffset = "file.checksum.offset";
        /// <summary>
        /// Constant Checksum Length
        /// </summary>
        public const string ConstantChecksumLength = "file.checksum.length";
        /// <summary>
        /// Constant Checksum Expected Value
        /// </summary>
        public const string ConstantChecksumExpectedValue = "file.checksum.expectedvalue";
        /// <summary>
        /// Constant Checksum Type
        /// </summary>
        public const string ConstantChecksumType = "file.checksum.type";
        /// <summary>
        /// Constant Order Element Reset
        /// </summary>
        public const string ConstantOrderElementReset = "order_element.reset";
        /// <summary>
        /// Constant Order Element Optional
        /// </summary>
        public const string ConstantOrderElementOptional = "order_element.optional";
        /// <summary>
        /// Constant Region Id
        /// </summary>
        public const string ConstantRegionId = "region.id";
        /// <summary>
        /// Constant Need Magic Section
        /// </summary>
        public const string ConstantNeedMagicSection = "need.magic.section";
        /// <summary>
        /// Constant Properties
        /// </summary>
        public const string ConstantProperties = "properties";
        /// <summary>
        /// Constant Delimeter Key Value
        /// </summary>
        public const string ConstantDelimeterKeyValue = "delimeter.keyvalue";
        /// <summary>
        /// Constant Delimeter Property
        /// </summary>
        public const string ConstantDelimeterProperty = "delimeter.property";
        /// <summary>
        /// Constant Is Operation Response Expected
        /// </summary>
        public const string ConstantIsOperationResponseExpected = "operation.response.expected";
        /// <summary>
        /// Constant Sys Time Properties
        /// </summary>
        public const string ConstantSysTimeProperties = "systimeproperties";
        /// <summary>
        /// Constant File Path
        /// </summary>
        public const string ConstantFilePath = "file.path";
        #endregion

        /// <summary>
        /// Holds every resolved placeholder value, keyed by its name without the "%%" markers.
        /// Later calls overwrite earlier values for the same key, so the order of the
        /// ResolveDependencies calls decides which value wins.
        /// </summary>
        private IDictionary<string, string> m_ResolvedDependencies;

        /// <summary>
        /// Initializes a new instance of the DependencyManager class.
        /// </summary>
        public DependencyManager()
        {
            // These defaults exist before any input is resolved, so templates that use these three
            // keys pass CheckUnresolvedDependencies even when the caller never sets them.
            m_ResolvedDependencies = new Dictionary<string, string>();
            //// Set up the defaults
            m_ResolvedDependencies[ConstantUnknownNumberOfPackets] = Convert.ToString(ConstantUnknownNumberOfPacketsValue, CultureInfo.CurrentCulture);
            // Defaults are stored as strings, like every other value here.
            // ResolveDependencies(Dictionary) parses the response flag with Convert.ToBoolean, so
            // it must stay "true" or "false".
            m_ResolvedDependencies[ConstantNeedMagicSection] = "true";
            m_ResolvedDependencies[ConstantIsOperationResponseExpected] = "false";
        }

        /// <summary>
        /// To find all the unresolved dependencies: It may be in the element or attribute of the operation 
        /// element. 
        /// </summary>
        /// <param name="dependencies">Current list of known external dependencies</param>
        /// <param name="source">Single operation element</param>
        public void FindUnresolvedDependencies(Collection<string> dependencies, XElement source)
        {
            // Only the top-level call can hit this check, because the recursion below always
            // passes a non-null child element.
            if(source == null)
            {
                throw new RomBuildException("DS3007", "null input parameter");
            }

            //// look through the operation element attributes
            foreach(XAttribute attribute in source.Attributes())
            {
                this.AddExternalDependencyToList(dependencies, attribute.Value);
            }

            //// look through all the children
            foreach(XElement element in source.Elements())
            {
                //// If a child has children, forward "this" to that child and execute this algorithm inside from there
                if(element.HasElements)
                {
                    // Elements that have children are searched recursively and their text is not
                    // read directly. Their own attributes are still scanned by the loop below, so
                    // they are scanned twice. The duplicate check in AddExternalDependencyToList
                    // keeps the list free of repeated names.
                    FindUnresolvedDependencies(dependencies, element);
                }
                else  //// if the child has NO children, look at its value
                {
                    this.AddExternalDependencyToList(dependencies, element.Value);
                }

                foreach(XAttribute attribute in element.Attributes())
                {
                    this.AddExternalDependencyToList(dependencies, attribute.Value);
                }
            }
        }
    
        /// <summary>
        /// Add an external dependency name to the collection of dependencies
        /// </summary>
        /// <param name="dependencies">Collection of dependencies</param>
        /// <param name="name">Name of dependency to add</param>
        private void AddExternalDependencyToList(Collection<string> dependencies, string name)
        {
            // A null collection or a value without "%%" is ignored without error, so plain
            // attribute and element text passes through.
            if (dependencies != null && name != null && name.Contains(ConstantPropertyPrefix))
            {
                //// Truncate all content before the property, good for "512bytes%%FILEPATH%%"   
                name = name.Substring(StringUtility.GetIndexOf(name, ConstantPropertyPrefix, 0));

                // The key name is taken from the text between the first "%%" pair. For
                // "512bytes%%file.path%%", the leading text is cut off first and the key name is
                // "file.path".
                string keyname = StringUtility.GetKeyName(name, ConstantPropertyPrefix);

                //// filter out packet related variables i.e. the 'repeat.xxx.xxx' variables
                if (!keyname.StartsWith("repeat.", StringComparison.Ordinal))
                {
                    //// Do not add duplicate entries into the list
                    if (!dependencies.Contains(keyname))
                    {
                        // The list keeps the order in which keys are first found. Each key appears
                        // only once.
                        dependencies.Add(keyname);
                    }
                }

                // These steps skip past the opening "%%" and then the closing "%%" of the variable
                // just handled. Whatever follows is checked for further variables.
                int startIndex = StringUtility.GetIndexOf(name, ConstantPropertyPrefix, 0);
                name = name.Substring(startIndex + ConstantPropertyPrefix.Length);

                int indexOfEnd = StringUtility.GetIndexOf(name, ConstantPropertyPrefix, 0);
                name = name.Substring(indexOfEnd + ConstantPropertyPrefix.Length);

                //// Check the to see if there are more variables
                int indexOfStart = StringUtility.GetIndexOf(name, ConstantPropertyPrefix, 0);

                // Each later "%%...%%" in the same string is handled by recursion, one level for
                // each variable.
                if (indexOfStart >= 0)
                {
                    name = name.Substring(indexOfStart);

                    AddExternalDependencyToList(dependencies, name);
                }
            }
        }

        #region ResolveDependencies

        /// <summary>
        /// Resolve the dependencies for data 
        /// </summary>
        /// <param name="hexData">BinaryData</param>
        public void ResolveDependencies(string hexData)
        {
            // File size is counted in bytes, where two hex characters make one byte. For example,
            // "0A1B2C" gives a file.size of 3. An odd-length string loses its last half byte in
            // the integer division.
            if (hexData == null || hexData.Length < 1)
            {
                throw new RomBuildException("DS3007", "null or empty data input parameter");
            }

            // This overwrites any file.size set earlier. ResolveDependencies(Dictionary) writes
            // file.size again later, so whichever call runs last decides the value.
            m_ResolvedDependencies[ConstantFileSize] = Convert.ToString(hexData.Length / 2, CultureInfo.CurrentCulture);
            m_ResolvedDependencies[ConstantFileData] = hexData;
        }

        /// <summary>
        /// Resolve the dependencies for unit
        /// </summary>
        /// <param name="unit">IUnit Object</param>
        public void ResolveDependencies(IExtendedUnit unit)
        {
            if (unit == null)
            {
                throw new RomBuildException("DS3007", "null unit input parameter");
            }

            // These values are formatted with the invariant culture, while the file sizes use the
            // current culture.
            m_ResolvedDependencies[ConstantRemoteRequestPacketLength] = Convert.ToString(unit.RequestPacketSize, CultureInfo.InvariantCulture);
            m_ResolvedDependencies[ConstantRemoteResponsePacketLength] = Convert.ToString(unit.ResponsePacketSize, CultureInfo.InvariantCulture);
            m_ResolvedDependencies[ConstantRemoteFirmwareType] = Convert.ToString(unit.UnitModel.FirmwareType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Resolve the file data
        /// </summary>
        /// <param name="file">File data</param>
        public void ResolveDependencies(IHarmonyFile file)
        {
            // A null file is allowed. In that case only the reset and optional defaults below are
            // filled in.
            if (file != null)
            {
                this.ResolvePathOrRegion(file);

                this.ResolveCheckSum(file);

                this.ResolveReset(file);
            }

            // The reset and optional flags default to "False" only when no value is present. A
            // reset value set by an earlier file stays in place for later files unless that file's
            // config gives its own value.
            if (!m_ResolvedDependencies.ContainsKey(ConstantOrderElementReset))
            {
                this.AddResolvedDependency(ConstantOrderElementReset, bool.FalseString);
            }

            if (!m_ResolvedDependencies.ContainsKey(ConstantOrderElementOptional))
            {
                this.AddResolvedDependency(ConstantOrderElementOptional, bool.FalseString);
            }
        }

        /// <summary>
        /// Resolve the file reset
        /// </summary>
        /// <param name="file">File data</param>
        private void ResolveReset(IHarmonyFile file)
        {
            // Config.Properties must not be null here. It is read without a check.
            if (file.Config.Properties.ContainsKey("reset"))
            {
                m_ResolvedDependencies[ConstantOrderElementReset] = file.Config.Properties["reset"];
            }
        }

        /// <summary>
        /// Resolve the file checksum
        /// </summary>
        /// <param name="file">File data</param>
        private void ResolveCheckSum(IHarmonyFile file)
        {
            // All five checksum keys are written together. Without a Checksum, values from an
            // earlier file stay in place.
            if (file.Config.Checksum != null)
            {
                m_ResolvedDependencies[ConstantChecksumSeed] = file.Config.Checksum.Seed;
                m_ResolvedDependencies[ConstantChecksumOffset] = file.Config.Checksum.Offset;
                m_ResolvedDependencies[ConstantChecksumLength] = file.Config.Checksum.Length;
                m_ResolvedDependencies[ConstantChecksumExpectedValue] = file.Config.Checksum.ExpectedValue;
                m_ResolvedDependencies[ConstantChecksumType] = file.Config.Checksum.Type;
            }
        }

        /// <summary>
        /// Resolve the file path or file region
        /// </summary>
        /// <param name="file">File data</param>
        private void ResolvePathOrRegion(IHarmonyFile file)
        {
            // "path" takes precedence over "regionid". If both are present, only file.path is set.
            if (file.Config.Properties.ContainsKey("path"))
            {
                m_ResolvedDependencies[ConstantFilePath] = file.Config.Properties["path"];
                return;
            }
            else if (file.Config.Properties.ContainsKey("regionid"))
            {
                m_ResolvedDependencies[ConstantRegionId] = file.Config.Properties["regionid"];
                return;
            }

            // This check runs only when neither "path" nor "regionid" is present, and in that case
            // it always throws. A file config must therefore give one of the two.
            if ((!file.Config.Properties.ContainsKey("path") && !file.Config.Properties.ContainsKey("path")) || (file.Config.Properties.ContainsKey("path") && file.Config.Properties.ContainsKey("path")))
            {
                throw new DesktopServiceRuntimeException();
            }
        }

        /// <summary>
        /// Resolve the properties
        /// </summary>
        /// <param name="properties">Dictionary of properties</param>
        public void ResolveDependencies(Dictionary<string, string> properties)
        {
            // Properties are encoded only after both delimiter keys have been resolved. Otherwise
            // this whole method does nothing.
            if (m_ResolvedDependencies.ContainsKey(ConstantDelimeterKeyValue) && m_ResolvedDependencies.ContainsKey(ConstantDelimeterProperty))
            {
                string delimKeyValue = m_ResolvedDependencies[ConstantDelimeterKeyValue];
                string delimProp = m_ResolvedDependencies[ConstantDelimeterProperty];
                // This read needs the operation.response.expected key, which the constructor
                // always sets by default.
                string hasResponse = m_ResolvedDependencies[ConstantIsOperationResponseExpected];
                var parser = new PropertiesParser(new PropertyParser(delimKeyValue), delimProp);

                string data = string.Empty;

                // When a response is expected, only the values are concatenated, with no keys or
                // delimiters. The "systime" entry is left out of this data and encoded as its own
                // block instead.
                if (m_ResolvedDependencies.ContainsKey(ConstantIsOperationResponseExpected) && Convert.ToBoolean(m_ResolvedDependencies[ConstantIsOperationResponseExpected]))
                {
                    if (properties.ContainsKey("systime"))
                    {
                        // This is the clock block: 17 bytes of date and time, followed by the
                        // timezone string as hex. For example, a rule of "EST5EDT,M3.2.0,M11.1.0"
                        // (22 characters) gives a file.systimesize of 17 + 22 = 39.
                        string sysTimeProperties = this.SetTimeForRegion();
                        m_ResolvedDependencies[ConstantSysTimeProperties] = sysTimeProperties;

                        //// KeyValue length is always 2 bytes
                        m_ResolvedDependencies[ConstantSysTimeFileSize] = Convert.ToString(sysTimeProperties.ToString().Length / 2, CultureInfo.CurrentCulture);
                    }

                    // Values are appended in the dictionary's enumeration order.
                    var sb = new StringBuilder();

                    foreach (KeyValuePair<string, string> entry in properties)
                    {
                        if (entry.Key != "systime")
                        {
                            sb.Append(entry.Value);
                        }
                    }

                    data = ByteUtility.StringToHexString(sb.ToString());
                }
                else
                {
                    data = ByteUtility.StringToHexString(parser.ToString(properties));
                }

                // file.size is overwritten with the byte length of the property data, and this
                // replaces any size taken from file data.
                m_ResolvedDependencies[ConstantProperties] = data;
                m_ResolvedDependencies[ConstantFileSize] = Convert.ToString(data.Length / 2, CultureInfo.CurrentCulture);
            }
        }

        #endregion

        #region CheckUnresolvedDependencies

        /// <summary>
        /// Is there any missing external dependency.
        /// </summary>
        /// <param name="dependencies">List of external dependencies.</param>
        public void CheckUnresolvedDependencies(Collection<string> dependencies)
        {
            // This throws on the first key that has not been resolved, so a single error names
            // only one missing dependency.
            foreach (string dependency in dependencies)
            {
                if (!m_ResolvedDependencies.ContainsKey(dependency))
                {
                    throw new RomBuildException("DS3007", string.Format(CultureInfo.CurrentCulture, "Can't resolve the external dependency: {0}", dependency));
                }
            }
        }

        /// <summary>
        /// Evaluate the value of the _external variable.
        /// Chop the input cahracter begining with pefix char.
        /// Get the _external variable ie prefix till prefix.
        /// Loop through the collection to get the _external variable value.
        /// Call the method recursively, check if the value has any lines with prefix symbol.
        /// If the _external variable is pointing to other _external varaibles.
        /// </summary>
        /// <param name="variable">variable pointing to _external variable.</param>
        /// <returns>value of the _external variable.</returns>
        public string EvaluateVariable(string variable)
        {
            // Text without "%%" is returned unchanged, and no lookup is done.
            if (variable.Contains(ConstantPropertyPrefix))
            {
                string externalVariable = variable;

                string result = string.Empty;

                while (externalVariable.Contains(ConstantPropertyPrefix))
                {
                    // Each pass handles one "%%key%%". Literal text before it is kept, the key's
                    // value is added, and both markers are skipped.
                    int indexOfBegin = StringUtility.GetIndexOf(externalVariable, ConstantPropertyPrefix, 0);

                    string prefix = externalVariable.Substring(0, indexOfBegin);

                    externalVariable = externalVariable.Substring(indexOfBegin);

                    string keyname = StringUtility.GetKeyName(externalVariable, ConstantPropertyPrefix);

                    // "repeat." variables are per-packet, so they are returned as the bare key
                    // name and left to the packet writer. Any text around them is dropped.
                    if (keyname.StartsWith("repeat.", StringComparison.Ordinal))
                    {
                        return keyname;
                    }

                    // If the key is unknown, ResolveDependency returns the key name itself rather
                    // than throwing. CheckUnresolvedDependencies is what catches missing keys.
                    string resolvedValue = ResolveDependency(keyname);

                    //// NOTE: This assumes prefix values are always static (i.e. not containing external dependency characters)
                    result += ResolveDependency(prefix + resolvedValue);

                    externalVariable = externalVariable.Substring(ConstantPropertyPrefix.Length);

                    int indexOfEnd = StringUtility.GetIndexOf(externalVariable, ConstantPropertyPrefix, 0);

                    externalVariable = externalVariable.Substring(indexOfEnd + ConstantPropertyPrefix.Length);
                }
                //// Evaluate the final part
                result += externalVariable;

                // Resolving again lets a composed result that is itself a key, or that still
                // contains "%%", be expanded. A value that refers back to itself would recurse
                // without end.
                return ResolveDependency(result);
            }

            return variable;
        }

        /// <summary>
        /// Resolve the dependency on an input key
        /// </summary>
        /// <param name="key">The Key</param>
        /// <returns>The Key</returns>
        public string ResolveDependency(string key)
        {
            string result = key;

            // Values may contain further "%%" variables. These are expanded through
            // EvaluateVariable, so chains of references resolve.
            if (m_ResolvedDependencies.ContainsKey(key))
            {
                result = this.GetValue(key);
            }
            if (result.Contains(ConstantPropertyPrefix))
            {
                result = this.EvaluateVariable(result);
            }

            return result;
        }

        /// <summary>
        /// Get the value for a specified key
        /// </summary>
        /// <param name="key">Input key</param>
        /// <returns>Oyutput value</returns>
        public string GetValue(string key)
        {
            // A missing key becomes a RomBuildException instead of a KeyNotFoundException.
            try
            {
                return m_ResolvedDependencies[key];
            }
            catch (Exception)
            {
                throw new RomBuildException("DS3007", "External dependencies unresolved");
            }
        }

        /// <summary>
        /// Call the evaluate method to fill up the value of the _external variable.
        /// Set the xelement attribute with value corresponding to _external variable.
        /// </summary>
        /// <param name="element">XElement object.</param>
        public void ResolveExternalDependencies(XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                attribute.Value = this.EvaluateVariable(attribute.Value);
            }

            foreach (XElement ele in element.Elements())
            {
                // Elements that have children are handled recursively, and their text is never
                // replaced. Leaf elements get both their attributes and their text evaluated.
                if (ele.HasElements)
                {
                    this.ResolveExternalDependencies(ele);
                }
                else
                {
                    foreach (XAttribute attribute in ele.Attributes())
                    {
                        attribute.Value = EvaluateVariable(attribute.Value);
                    }
                    ele.Value = EvaluateVariable(ele.Value);
                }
            }
        }

        /// <summary>
        /// Calculates an expression
        /// </summary>
        /// <param name="expression">Input expression</param>
        /// <returns>The output string</returns>
        public string CalculateExpression(string expression)
        {
            // The expression is evaluated against all resolved values so far, so it must run after
            // the relevant ResolveDependencies calls.
            return CalcExpression.GetValue(expression, m_ResolvedDependencies);
        }

        /// <summary>
        /// Add a node to the dependancy list
        /// </summary>
        /// <param name="key">The path of the dependancy item</param>
        /// <param name="value">The value of the dependancy item</param>
        public void AddResolvedDependency(string key, string value)
        {
            // Null keys and values are rejected so that later string operations such as Contains
            // in ResolveDependency cannot fail on null.
            if (key == null)
            {
                throw new RomBuildException("DS3007", "DependecyManager: AddResolvedDependency: Key shouldn't be null!");
            }

            if (value == null)
            {
                throw new RomBuildException("DS3007", "DependecyManager: AddResolvedDependency: Value shouldn't be null!");
            }

            m_ResolvedDependencies[key] = value;
        }        

        #endregion
    
        /// <summary>
        /// Get the profile's timezone abbreviation
        /// </summary>
        /// <param name="timeZoneId">timeZoneId</param>
        /// <returns>The result string</returns>
        private string GetTZAbbrev(string timeZoneId)
        {
            // Maps a Windows time zone standard name to a POSIX TZ rule string. An unknown name
            // falls back to the US Eastern rule.
            var zoneList = new Dictionary<string, string>();
            zoneList.Add("Samoa Standard Time", "SST11");
            zoneList.Add("Pacific standard time (Mexico)", "PST8PDT,M3.2.0,M11.1.0");
            zoneList.Add("Alaskan Standard Time", "AKST9AKDT,M3.2.0,M11.1.0");
            zoneList.Add("US Mountain Standard Time", "MST7");
            zoneList.Add("Mountain Standard Time", "MST7MDT,M3.2.0,M11.1.0");
            zoneList.Add("Hawaiian Standard Time", "HST10");
            zoneList.Add("Mountain Standard time (Mexico)", "MST7MDT,M4.1.0,M10.5.0");
            zoneList.Add("Central America Standard Time", "CST6");
            zoneList.Add("Central Standard Time", "CST6CDT,M3.2.0,M11.1.0");
            zoneList.Add("Pacific Standard Time", "PST8PDT,M3.2.0,M11.1.0");
            zoneList.Add("Central Standard Time (Mexico)", "CST6CDT,M4.1.0,M10.5.0");
            zoneList.Add("Canada Central Standard Time", "CST6CDT,M3.2.0,M11.1.0");
            zoneList.Add("SA Pacific Standard Time", "COT5");
            zoneList.Add("Eastern Standard Time", "EST5EDT,M3.2.0,M11.1.0");
            zoneList.Add("US Eastern Standard Time", "EST5EDT,M3.2.0,M11.1.0");
            zoneList.Add("Venezuela Standard Time", "VET4:30");
            zoneList.Add("Paraguay Standard Time", "PYT4PYST,M10.1.0/0,M4.2.0/0");
            zoneList.Add("Atlantic Standard Time", "AST4ADT,M3.2.0,M11.1.0");
            zoneList.Add("SA Western Standard Time", "BOT4");
            zoneList.Add("Pacific SA Standard Time", "CLT4");
            zoneList.Add("Newfoundland Standard Time", "NST3:30NDT,M3.2.0,M11.1.0");
            zoneList.Add("Central Brazilian Standard Time", "AMT4");
            zoneList.Add("E. South America Standard Time", "BRT3");
            zoneList.Add("Argentina Standard Time", "ART3");
            zoneList.Add("SA Eastern Standard Time", "GFT3");
            zoneList.Add("Montevideo Standard Time", "UYT3UYST,M10.1.0,M3.2.0");
            zoneList.Add("Azores Standard Time", "AZOT1AZOST,M3.5.0/0,M10.5.0/1");
            zoneList.Add("Cape Verde Standard Time", "CVT1");
            zoneList.Add("Greenwich Standard Time", "GMT0");
            zoneList.Add("Morocco Standard Time", "WET0");
            zoneList.Add("GMT Standard Time", "GMT0BST,M3.5.0/1,M10.5.0");
            zoneList.Add("W. Europe Standard Time", "CET-1CEST,M3.5.0,M10.5.0/3'");
            zoneList.Add("W. Central Africa Standard Time", "WAT-1");
            zoneList.Add("Jordan Standard Time", "EEST-2");
            zoneList.Add("GTB Standard Time", "EET-2EEST,M3.5.0/3,M10.5.0/4");
            zoneList.Add("Middle East Standard Time", "EET-2EEST,M3.5.0/0,M10.5.0/0");
            zoneList.Add("Egypt Standard Time", "EET-2");
            zoneList.Add("South Africa Standard Time", "CAT-2");
            zoneList.Add("FLE Standard Time", "EET-2EEST,M3.5.0/3,M10.5.0/4");
            zoneList.Add("Israel Standard Time", "IST-2");
            zoneList.Add("E. Europe Standard Time", "FET-3");
            zoneList.Add("Namibia Standard Time", "WAT-1WAST,M9.1.0,M4.1.0");
            zoneList.Add("Arabic Standard Time", "AST-3");
            zoneList.Add("Russian Standard Time", "MSK-4");
            zoneList.Add("E. Africa Standard Time", "EAT-3");
            zoneList.Add("Georgian Standard Time", "GET-4");
            zoneList.Add("Iran Standard Time", "IRST-3:30");
            zoneList.Add("Arabian Standard Time", "GST-4");
            zoneList.Add("Azerbaijan Standard Time", "AZT-4AZST,M3.5.0/4,M10.5.0/5");
            zoneList.Add("Mauritius Standard Time", "MUT-4");
            zoneList.Add("Caucasus Standard Time", "AMT-4AMST,M3.5.0,M10.5.0/3");
            zoneList.Add("Afghanistan Standard Time", "AFT-4:30");
            zoneList.Add("Ekaterinburg Standard Time", "YEKT-6");
            zoneList.Add("Pakistan Standard Time", "'PKT-5'");
            zoneList.Add("West Asia Standard Time", "UZT-5");
            zoneList.Add("India Standard Time", "IST-5:30");
            zoneList.Add("Sri Lanka Standard Time", "IST-5:30");
            zoneList.Add("Nepal Standard Time", "NPT-5:45");
            zoneList.Add("N. Central Asia Standard Time", "ALMT-6");
            zoneList.Add("Central Asia Standard Time", "BDT-6");
            zoneList.Add("Myanmar Standard Time", "MMT-6:30");
            zoneList.Add("SE Asia Standard Time", "ICT-7");
            zoneList.Add("North Asia Standard Time", "KRAT-8");
            zoneList.Add("China Standard Time", "CST-8");
            zoneList.Add("North Asia East Standard Time", "IRKT-9");
            zoneList.Add("Singapore Standard Time", "SGT-8");
            zoneList.Add("W. Australia Standard Time", "WST-8");
            zoneList.Add("Taipei Standard Time", "CST-8");
            zoneList.Add("Tokyo Standard Time", "JST-9");
            zoneList.Add("Korea Standard Time", "KST-9");
            zoneList.Add("Yakutsk Standard Time", "YAKT-10");
            zoneList.Add("Cen. Australia Standard Time", "CST-9:30CST,M10.1.0,M4.1.0/3");
            zoneList.Add("AUS Central Standard Time", "CST-9:30");
            zoneList.Add("E. Australia Standard Time", "EST-10");
            zoneList.Add("AUS Eastern Standard Time", "EST-10EST,M10.1.0,M4.1.0/3");
            zoneList.Add("West Pacific Standard Time", "CHST-10");
            zoneList.Add("Tasmania Standard Time", "EST-10EST,M10.1.0,M4.1.0/3");
            zoneList.Add("Vladivostok Standard Time", "VLAT-11");
            zoneList.Add("Central Pacific Standard Time", "MAGT-12");
            zoneList.Add("New Zealand Standard Time", "NZST-12NZDT,M9.5.0,M4.1.0/3");
            zoneList.Add("Fiji Standard Time", "FJT-12");
            zoneList.Add("Kamchatka Standard Time", "PETT-12");

            if (zoneList.ContainsKey(timeZoneId))
            {
                return zoneList[timeZoneId];
            }

            // This fallback also catches names that differ from the table only in letter case,
            // because lookup uses the default case-sensitive comparer.
            return zoneList["Eastern Standard Time"];
        }

        /// <summary>
        /// Set the time for the profile's region
        /// </summary>
        /// <returns>The builder string</returns>
        private string SetTimeForRegion()
        {
            // Uses local time. The layout is a 2-byte big-endian year, then month, day, hour,
            // minute and second, then the weekday (Sunday = 0), then eight zero bytes, then the
            // timezone text. That is 34 hex characters before the text.
            var builder = new StringBuilder();                     
           
            TimeZoneInfo tzi = TimeZoneInfo.Local;
            DateTime now = DateTime.Now;

            byte[] year = ByteUtility.GetBytesFromInt(now.Year, 2, ByteOrder.BigEndian);
            string hexyear = ByteUtility.BytesToHexString(year);
            builder.Append(hexyear);
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(now.Month)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(now.Day)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(now.Hour)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(now.Minute)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(now.Second)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(Convert.ToInt32(now.DayOfWeek))));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            builder.Append(ByteUtility.ByteToHexString(Convert.ToByte(0)));
            // The lookup uses the standard name of the local zone, even while daylight time is in
            // effect.
            string timezoneValue = this.GetTZAbbrev(tzi.StandardName);
            builder.Append(ByteUtility.StringToHexString(timezoneValue));
            return builder.ToString();
        }
    }
}
