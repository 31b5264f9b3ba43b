/*
 * Holds the desktop service's configuration and uses it to decide whether a visitor's browser can
 * run the plug-in. The configuration comes first from an embedded XML resource at construction,
 * then, after Refresh, from the XML a configuration service returns. ParseXml fills the shared
 * lists of supported browsers, unit models and per-model ROM templates, and combines server and
 * path elements into service addresses that persist between parses. Refresh downloads only once a
 * parse has produced a configuration service address, and otherwise raises ConfigInitialized at
 * once. GetBrowserTypeFromUserAgent turns a user-agent string into a BrowserType, which
 * CheckPlugInSupport matches against the configured entries to pick the plug-in version that
 * PlugInNeedUpdate compares with.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Net;

using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver
{
    /// <summary>
    /// Instance state is updated in place. Each ParseXml call replaces the browser, model and
    /// template collections only for sections present in the XML, so a document without a browsers
    /// element keeps the previous browser list.
    /// </summary>
    public class DesktopServiceConfiguration
    {
        /// <summary>
        /// Raised after Refresh, with no payload. It fires synchronously when no configuration
        /// service address is known; otherwise it fires from the download completion handler after
        /// that handler has tried to parse the reply, even if the download failed.
        /// </summary>
        public event EventHandler<ConfigurationInitializedEventArgs> ConfigInitialized;

        /// <summary>
        /// These defaults are public so callers can recognise a BrowserType from
        /// GetBrowserTypeFromUserAgent whose OS or browser matched none of the known tokens. The
        /// version defaults are kept whenever a version cannot be cut out or parsed.
        /// </summary>
        public const string ConstantDefaultOSName = "unknown";
        public const string ConstantDefaultBrowserName = "unknown";
        public const string ConstantDefaultOSVersion = "100.0.0";
        public const string ConstantDefaultBrowserVersion = "100.0.0";

        /// <summary>
        /// Name of the embedded text resource read by the constructor; when the loader returns
        /// null, no parse happens and all collections stay empty.
        /// </summary>
        private const string ConstantConfigurationFileName = "DesktopServiceConfig.xml";
        private const string ConstantConfigurationNamespace = "http://calbelia.example/harmony/desktopservice";
        /// <summary>
        /// Element names of the configuration XML; they are passed as plain strings, so the lookups
        /// match elements in no namespace.
        /// </summary>
        private const string ConstantConfigurationElementBrowsers = "browsers";
        private const string ConstantConfigurationElementPlatform = "platform";
        private const string ConstantConfigurationElementPluginVersion = "pluginversion";
        private const string ConstantConfigurationElementServices = "services";
        private const string ConstantConfigurationElementConfigurationService = "configuration";
        private const string ConstantConfigurationElementROMService = "romtemplate";
        private const string ConstantConfigurationElementServer = "server";
        private const string ConstantConfigurationElementPath = "path";
        private const string ConstantConfigurationElementRemotes = "remotes";
        private const string ConstantConfigurationElementRemote = "remote";
        private const string ConstantConfigurationElementTemplates = "templates";

        /// <summary>
        /// Attribute names. vid, pid, modelid and name are read from each remote element, and
        /// version from platform, browser and template elements. The skin constant is used as the
        /// name of child elements of a remote rather than as an attribute.
        /// </summary>
        private const string ConstantConfigurationAttributeVendorID = "vid";
        private const string ConstantConfigurationAttributeProductID = "pid";
        private const string ConstantConfigurationAttributeSkin = "skin";
        private const string ConstantConfigurationAttributeModelId = "modelid";
        private const string ConstantConfigurationAttributeName = "name";
        private const string ConstantConfigurationAttributeVersion = "version";

        /// <summary>
        /// Tokens searched for in user-agent strings. For most of them, the text after the token
        /// plus one separator character is taken as the version.
        /// </summary>
        private const string ConstantBrowserNameIE = "MSIE";
        private const string ConstantBrowserNameIE11 = "rv";
        private const string ConstantBrowserNameFirefox = "Firefox";
        private const string ConstantBrowserNameSafari = "Safari";
        private const string ConstantBrowserNameOpera = "Opera";
        private const string ConstantBrowserNameChrome = "Chrome";
        /// <summary>
        /// For Safari, the version is read from the Version token, not from the Safari token.
        /// </summary>
        private const string ConstantBrowserVersion = "Version";

        /// <summary>
        /// The matched token itself becomes the OS name, so configured platform values must equal
        /// these strings exactly for CheckPlugInSupport to match.
        /// </summary>
        private const string ConstantOSWindoes = "Windows NT";
        private const string ConstantOSIntelMacOSX = "Intel Mac OS X";

        /// <summary>
        /// Terminators: ";" ends OS versions and MSIE versions, a space ends the other browser
        /// versions, and ")" is the OS fallback and ends rv versions.
        /// </summary>
        private const string ConstantAttributeSeparator = ";";
        private const string ConstantNameSeparator = " ";
        private const string ConstantBracketSeparator = ")";


        /// <summary>
        /// defaultHost is the base for both service addresses until the XML supplies server
        /// elements; a path element is still needed before either address exists. Parse errors in
        /// the embedded resource propagate out of the constructor, since only the download handler
        /// catches them.
        /// </summary>
        public DesktopServiceConfiguration(Uri defaultHost)
        {
            Initialized = false;
            SupportedUnitModels = new List<UnitModel>();
            UnitRomTemplates = new RomTemplateRepository();
            SupportedBrowsers = new List<BrowserType>();

            m_RomTemplateServer = defaultHost;
            m_ConfigServer = defaultHost;

            String xmlConfigString = ResourceUtility.LoadTextResourceByFileName(ConstantConfigurationFileName);

            if (xmlConfigString != null)
            {
                ParseXml(XDocument.Parse(xmlConfigString));
            }
        }

        /// <summary>
        /// Runs when the WebClient started by Refresh finishes. A failed or empty download skips
        /// parsing. Parse failures of the three caught types are dropped, leaving whatever ParseXml
        /// had changed before throwing: for example, a browser list holding only the entries before
        /// one that lacks its platform element. Listeners are then notified in these cases.
        /// </summary>
        private void OnWebClientDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null)
            {
                try
                {
                    XDocument xmlConfig = XDocument.Parse(e.Result);
                    ParseXml(xmlConfig);
                }
                catch (DesktopServiceRuntimeException)
                { }
                catch (System.Xml.XmlException)
                { }
                catch (NullReferenceException)
                { }
            }

            NotifyConfigurationInitialized();
        }
        /// <summary>
        /// Checks for subscribers so raising an event with none attached does not throw.
        /// </summary>
        private void NotifyConfigurationInitialized()
        {
            if (ConfigInitialized != null)
            {
                ConfigInitialized(this, new ConfigurationInitializedEventArgs());
            }
        }

        /// <summary>
        /// Narrows SupportedBrowsers in four passes: OS name, OS version, browser name, browser
        /// version. It throws BrowserNotSupportedException at the first pass that leaves nothing,
        /// with codes DS1001 to DS1004 in that order. On success, VersionOfPlugIn takes the plug-in
        /// version of the first surviving entry, so XML order decides between several matches; on
        /// failure it keeps its earlier value.
        /// </summary>
        public void CheckPlugInSupport(String userAgent)
        {
            // Check OS name, browser name
            BrowserType customerBrowserType = GetBrowserTypeFromUserAgent(userAgent);

            // Check OS name
            List<BrowserType> browserTypesByOSName = new List<BrowserType>();
            foreach (BrowserType browserType in SupportedBrowsers)
            {
                if (browserType.OperatingSystemName == customerBrowserType.OperatingSystemName)
                {
                    browserTypesByOSName.Add(browserType);
                }
            }
            if (browserTypesByOSName.Count == 0)
            {
                throw new BrowserNotSupportedException("DS1001");
            }

            // Check OS version
            List<BrowserType> browserTypesByOSNameAndVersion = new List<BrowserType>();
            foreach (BrowserType type in browserTypesByOSName)
            {
                // Keeps an entry unless its configured OS version is higher than the customer's.
                // For example, an entry at 10.0 is dropped for a customer on 6.1 whenever
                // IsHigherVersion reports 10.0 as higher.
                if (!type.OSVersion.IsHigherVersion(customerBrowserType.OSVersion))
                {
                    browserTypesByOSNameAndVersion.Add(type);
                }
            }
            // Customer OS version isn't supported
            if (browserTypesByOSNameAndVersion.Count == 0)
            {
                throw new BrowserNotSupportedException("DS1002");
            }
            
            // Check browser name
            List<BrowserType> browserTypesByOSNameAndVersionAndBrowserName = new List<BrowserType>();
            foreach (BrowserType type in browserTypesByOSNameAndVersion)
            {
                if (type.BrowserName == customerBrowserType.BrowserName)
                {
                    browserTypesByOSNameAndVersionAndBrowserName.Add(type);
                }
            }
            // Customer browser isn't supported
            if (browserTypesByOSNameAndVersionAndBrowserName.Count == 0)
            {
                throw new BrowserNotSupportedException("DS1003");
            }

            // Check browser version
            List<BrowserType> browserTypesByOSNameAndVersionAndBrowserNameAndVersion = new List<BrowserType>();
            foreach (BrowserType type in browserTypesByOSNameAndVersionAndBrowserName)
            {
                // Same rule for browser versions. A customer whose version could not be parsed
                // carries the default from GetBrowserTypeFromUserAgent and is compared using that
                // default.
                if (!type.BrowserVersion.IsHigherVersion(customerBrowserType.BrowserVersion))
                {
                    browserTypesByOSNameAndVersionAndBrowserNameAndVersion.Add(type);
                }
            }
            // Customer browser type version isn't supported
            if (browserTypesByOSNameAndVersionAndBrowserNameAndVersion.Count == 0)
            {
                throw new BrowserNotSupportedException("DS1004");
            }
            VersionOfPlugIn = browserTypesByOSNameAndVersionAndBrowserNameAndVersion[0].VersionOfPlugIn;

        }

        /// <summary>
        /// Returns true only when the version chosen by CheckPlugInSupport is higher than the
        /// installed one, so equal versions need no update. VersionOfPlugIn is null until
        /// CheckPlugInSupport has succeeded, so calling this earlier throws NullReferenceException.
        /// </summary>
        public bool PlugInNeedUpdate(String versionValue)
        {
            DesktopServiceVersion pluginVersion = new DesktopServiceVersion(versionValue);
            // DownloaderVersion < ConfigureVersion, update
            if (VersionOfPlugIn.IsHigherVersion(pluginVersion))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With a known configuration service address, the new XML is fetched asynchronously and
        /// this method returns at once; ConfigInitialized is the signal that the fetch, and any
        /// parse, has finished. Each call creates a new WebClient.
        /// </summary>
        public void Refresh()
        {
            if (m_ConfigurationServiceUri != null)
            {
                WebClient webClient = new WebClient();

                webClient.DownloadStringCompleted += OnWebClientDownloadStringCompleted;
                webClient.DownloadStringAsync(m_ConfigurationServiceUri);
            }
            else
            {
                NotifyConfigurationInitialized();
            }
        }

        /// <summary>
        /// One entry per skin element, so a remote with three skins contributes three models
        /// sharing its vid, pid, name and model id.
        /// </summary>
        public ICollection<UnitModel> SupportedUnitModels
        {
            get;
            private set;
        }

        /// <summary>
        /// Kept in XML order, which CheckPlugInSupport relies on when several entries match.
        /// </summary>
        public ICollection<BrowserType> SupportedBrowsers
        {
            get;
            private set;
        }

        /// <summary>
        /// Keyed by each remote's modelid attribute.
        /// </summary>
        public RomTemplateRepository UnitRomTemplates
        {
            get;
            private set;
        }

        /// <summary>
        /// Null until a romtemplate service with a path element has been parsed.
        /// </summary>
        public Uri RomTemplateServiceUri
        {
            get;
            private set;
        }

        public DesktopServiceVersion VersionOfPlugIn
        {
            get;
            private set;
        }
        public bool Initialized
        {
            get;
            private set;
        }

        /// <summary>
        /// Each of the three top-level sections is handled only when present: browsers and remotes
        /// replace their collections, and services updates the addresses. A missing required child
        /// or attribute, such as a template without version, makes .Value throw
        /// NullReferenceException part-way through, after the collection was cleared.
        /// </summary>
        public void ParseXml(XDocument xmlConfig)
        {
            XElement root = xmlConfig.Root;
            XElement browsers = root.Element(ConstantConfigurationElementBrowsers);
            if (browsers != null)
            {
                SupportedBrowsers.Clear();
                IEnumerable<XElement> supportedBrowsers = browsers.Elements();

                foreach (XElement browser in supportedBrowsers)
                {
                    XElement platform = browser.Element(ConstantConfigurationElementPlatform);
                    string os = platform.Value;
                    // The OS name is the platform element's text and the OS version its version
                    // attribute. Each browser element also needs name and version attributes and a
                    // pluginversion child.
                    DesktopServiceVersion osVersion = new DesktopServiceVersion(platform.Attribute(ConstantConfigurationAttributeVersion).Value);

                    string name = browser.Attribute(ConstantConfigurationAttributeName).Value;
                    DesktopServiceVersion browserVersion = new DesktopServiceVersion(browser.Attribute(ConstantConfigurationAttributeVersion).Value);

                    XElement pluginVersion = browser.Element(ConstantConfigurationElementPluginVersion);
                    DesktopServiceVersion version = new DesktopServiceVersion(pluginVersion.Value);

                    BrowserType browserType = new BrowserType(os, osVersion, name, browserVersion);
                    browserType.VersionOfPlugIn = version;
                    SupportedBrowsers.Add(browserType);
                }
            }

            XElement services = root.Element(ConstantConfigurationElementServices);
            if (services != null)
            {
                XElement configService = services.Element(ConstantConfigurationElementConfigurationService);
                if (configService != null)
                {
                    XElement server = configService.Element(ConstantConfigurationElementServer);
                    if (server != null)
                    {
                        // A server element replaces the stored address, and the new value is kept
                        // for later parses even if they omit it.
                        m_ConfigServer = new Uri(server.Value);
                    }
                    XElement path = configService.Element(ConstantConfigurationElementPath);
                    if (path != null)
                    {
                        // Kept across parses like the server, so a later document giving only a
                        // server still yields an address built from the earlier path.
                        m_ConfigPath = new Uri(path.Value, UriKind.RelativeOrAbsolute);
                    }

                    if (m_ConfigPath != null)
                    {
                        m_ConfigurationServiceUri = new Uri(m_ConfigServer, m_ConfigPath);
                    }
                }

                XElement romService = services.Element(ConstantConfigurationElementROMService);
                if (romService != null)
                {
                    XElement server = romService.Element(ConstantConfigurationElementServer);
                    if (server != null)
                    {
                        this.m_RomTemplateServer = new Uri(server.Value);
                    }
                    XElement path = romService.Element(ConstantConfigurationElementPath);
                    if (path != null)
                    {
                        this.m_RomTemplatePath = new Uri(path.Value, UriKind.RelativeOrAbsolute);
                    }
                    if(m_RomTemplatePath != null)
                    {
                        // Same resolution as for the configuration service; the value stays null
                        // while no path has ever been given.
                        this.RomTemplateServiceUri = new Uri(m_RomTemplateServer, m_RomTemplatePath);
                    }
                }
            }

            XElement remotes = root.Element(ConstantConfigurationElementRemotes);
            if (remotes != null)
            {
                // Both collections are cleared before refilling, so models and templates from the
                // embedded resource do not mix with those of a downloaded document that contains
                // remotes.
                UnitRomTemplates.Clear();
                SupportedUnitModels.Clear();

                IEnumerable<XElement> remotesCollection = remotes.Elements();

                foreach (XElement remote in remotesCollection)
                {
                    String vid = remote.Attribute(ConstantConfigurationAttributeVendorID).Value;
                    String pid = remote.Attribute(ConstantConfigurationAttributeProductID).Value;
                    String modelId = remote.Attribute(ConstantConfigurationAttributeModelId).Value;
                    String name = remote.Attribute(ConstantConfigurationAttributeName).Value;

                    // Reads child elements named skin; a remote with none adds no unit model but
                    // can still register templates.
                    IEnumerable<XElement> modelCollection = remote.Elements(ConstantConfigurationAttributeSkin);
                    foreach (XElement model in modelCollection)
                    {
                        String modelValue = model.Value;
                        UnitModel unitModel = new UnitModel(vid, pid, modelValue, name);

                        // Each model records its own skin against the remote's model id.
                        unitModel.AddModelId(modelValue, modelId); //Save skin and ModelId
                        SupportedUnitModels.Add(unitModel);
                    }

                    XElement templateCollection = remote.Element(ConstantConfigurationElementTemplates);
                    if (templateCollection != null)
                    {
                        IEnumerable<XElement> templates = templateCollection.Elements();
                        ICollection<RomTemplate> unitTemplates = new List<RomTemplate>();

                        foreach (XElement template in templates)
                        {
                            RomTemplate romTemplate = new RomTemplate(template.Value, template.Attribute(ConstantConfigurationAttributeVersion).Value);
                            unitTemplates.Add(romTemplate);
                        }

                        // Replaces any list stored earlier under this model id, so when two
                        // remotes share a modelid the later one's templates win. A remote without
                        // a templates element adds nothing, and the repository returns null for
                        // its id unless another remote filled it.
                        UnitRomTemplates[modelId] = unitTemplates;
                    }
                }
            }
        }

        public static BrowserType GetBrowserTypeFromUserAgent(String userAgent)
        {
            String osName = ConstantDefaultOSName;
            DesktopServiceVersion version = new DesktopServiceVersion(ConstantDefaultOSVersion);
            
            // Step 1: detemine OS
            int index = StringUtility.GetIndexOf(userAgent, ConstantOSWindoes, 0);
            if (index > -1)
            {
                osName = ConstantOSWindoes;
            }
            else
            {
                index = StringUtility.GetIndexOf(userAgent, ConstantOSIntelMacOSX, 0);
                if (index > -1)
                {
                    osName = ConstantOSIntelMacOSX;
                }
            }
            // index still holds the position of whichever OS token matched, or -1 when neither
            // did, in which case no OS version is read.
            if (index > -1)
            {
                int osEnd = StringUtility.GetIndexOf(userAgent, ConstantAttributeSeparator, index);

                if (osEnd > -1)
                {
                    try
                    {
                        // Starts one character past the token, skipping the space after it, and
                        // stops at the next ";" after the token, so "Windows NT 10.0; Win64"
                        // yields "10.0".
                        version = new DesktopServiceVersion(userAgent.Substring(index + osName.Length + 1, osEnd - index - osName.Length - 1));
                    }
                    catch (DesktopServiceIgnoreException)
                    { }
                    catch (ArgumentOutOfRangeException)
                    { }
                    catch (NullReferenceException)
                    { }
                }
                else
                {
                    // Used only when no ";" follows the token, cutting the version at the closing
                    // bracket instead.
                    osEnd = StringUtility.GetIndexOf(userAgent, ConstantBracketSeparator, index);
                    if (osEnd > -1)
                    {
                        try
                        {
                            version = new DesktopServiceVersion(userAgent.Substring(index + osName.Length + 1, osEnd - index - osName.Length - 1));
                        }
                        catch (DesktopServiceIgnoreException)
                        { }
                        catch (ArgumentOutOfRangeException)
                        { }
                        catch (NullReferenceException)
                        { }
                    }
                }
            }

            // Step 2: detemine browserName
            bool hasFound = false;
            String browserName = ConstantDefaultBrowserName;
            DesktopServiceVersion browserVersion = new DesktopServiceVersion(ConstantDefaultBrowserVersion);
            int start = -1;
            int end = -1;
            
            // Tokens are tried in a fixed order, and hasFound lets only the first hit set the name
            // and range. The order matters because one string can contain several tokens: a Chrome
            // string also contains Safari, so Chrome is tested first.
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameOpera, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameOpera;
                // Skips the token and the one character after it, "/" in usual strings, and runs
                // to the next space, so "Firefox/115.0 " yields "115.0".
                start = index + browserName.Length + 1;
                end = StringUtility.GetIndexOf(userAgent, ConstantNameSeparator, start);
                hasFound = true;
            }
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameFirefox, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameFirefox;
                start = index + browserName.Length + 1;
                end = StringUtility.GetIndexOf(userAgent, ConstantNameSeparator, start);
                hasFound = true;
            }
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameChrome, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameChrome;
                start = index + browserName.Length + 1;
                end = StringUtility.GetIndexOf(userAgent, ConstantNameSeparator, start);
                hasFound = true;
            }
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameSafari, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameSafari;
                // The search for Version starts at the beginning of the string, not at the Safari
                // token. Without a Version token, start stays -1 and the default browser version
                // is kept.
                int versionIndex = StringUtility.GetIndexOf(userAgent, ConstantBrowserVersion, 0);
                if (versionIndex > -1)
                {
                    start = versionIndex + ConstantBrowserVersion.Length + 1;
                    end = StringUtility.GetIndexOf(userAgent, ConstantNameSeparator, start);
                }
                hasFound = true;

            }
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameIE, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameIE;
                start = index + browserName.Length + 1;
                // MSIE versions end at ";", so "MSIE 10.0; Windows" yields "10.0".
                end = StringUtility.GetIndexOf(userAgent, ConstantAttributeSeparator, start);
                hasFound = true;
            }
            index = StringUtility.GetIndexOf(userAgent, ConstantBrowserNameIE11, 0);
            if (index > -1 && !hasFound)
            {
                browserName = ConstantBrowserNameIE11;
                start = index + browserName.Length + 1;
                // rv versions end at ")", so "rv:11.0) like Gecko" yields "11.0".
                end = StringUtility.GetIndexOf(userAgent, ConstantBracketSeparator, start);
                hasFound = true;
            }
            // Runs only when a token set a start. A version with no terminator after it is taken
            // up to the end of the string.
            if (start > -1)
            {
                if (end == -1)
                {
                    end = userAgent.Length;
                }

                try
                {
                    browserVersion = new DesktopServiceVersion(userAgent.Substring(start, end - start));
                }
                catch (DesktopServiceIgnoreException)
                { }
                catch (ArgumentOutOfRangeException)
                { }
                catch (NullReferenceException)
                { }
            }
            // The returned entry has no plug-in version; only entries built by ParseXml carry one.
            return new BrowserType(osName, version, browserName, browserVersion);
        }


        /// <summary>
        /// Server and path are stored separately so a later document may change either one alone;
        /// both servers start as the constructor's defaultHost.
        /// </summary>
        private Uri m_RomTemplateServer;
        private Uri m_RomTemplatePath;

        private Uri m_ConfigServer;
        private Uri m_ConfigPath;

        /// <summary>
        /// Non-null only after a parse has seen a configuration service path; Refresh tests it to
        /// decide whether to download.
        /// </summary>
        private Uri m_ConfigurationServiceUri;

        
    }

    /// <summary>
    /// Maps a model id to its list of ROM templates.
    /// </summary>
    public class RomTemplateRepository
    {
        private Dictionary<String, ICollection<RomTemplate>> m_Dictionary;

        public RomTemplateRepository()
        {
            m_Dictionary = new Dictionary<string, ICollection<RomTemplate>>();
        }

        /// <summary>
        /// Reading an unknown id returns null instead of throwing, and setting replaces any list
        /// already stored. The getter hands back the stored collection itself.
        /// </summary>
        public ICollection<RomTemplate> this[String modelId]
        {
            get
            {
                if (m_Dictionary.ContainsKey(modelId))
                {
                    return m_Dictionary[modelId];
                }
                else
                {
                    return null;
                }
            }

            set
            {
                m_Dictionary[modelId] = value;
            }
        }

        public void Clear()
        {
            m_Dictionary.Clear();
        }

    }

    public class ConfigurationInitializedEventArgs : EventArgs
    {
        public ConfigurationInitializedEventArgs()
        {
        }

    }


    /// <summary>
    /// One supported platform and browser combination from the configuration, or the combination
    /// read from a user agent.
    /// </summary>
    public class BrowserType
    {
        public string OperatingSystemName
        {
            get;
            set;
        }

        public DesktopServiceVersion OSVersion
        {
            get;
            set;
        }

        public string BrowserName
        {
            get;
            set;
        }

        public DesktopServiceVersion BrowserVersion
        {
            get;
            set;
        }

        public DesktopServiceVersion VersionOfPlugIn
        {
            get;
            set;
        }

        /// <summary>
        /// VersionOfPlugIn is not set here; ParseXml assigns it after construction.
        /// </summary>
        public BrowserType(string osName, DesktopServiceVersion osVersion, string browserName, DesktopServiceVersion browserVersion)
        {
            OperatingSystemName = osName;
            OSVersion = osVersion;
            BrowserName = browserName;
            BrowserVersion = browserVersion;
        }

        /// <summary>
        /// Applies the same test as the four passes of CheckPlugInSupport in a single predicate,
        /// with this instance as the configured entry and the argument as the customer's. Names
        /// must be equal, and neither configured version may be higher than the customer's.
        /// </summary>
        public Boolean Support(BrowserType type)
        {
            if (OperatingSystemName == type.OperatingSystemName
                && !OSVersion.IsHigherVersion(type.OSVersion)
                && BrowserName == type.BrowserName
                && !BrowserVersion.IsHigherVersion(type.BrowserVersion))
            {
                return true;
            }

            return false;
        }
        
    }
}
