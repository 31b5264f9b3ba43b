/*
 * Downloads two zipped text lists from a given URI, a manufacturer name list and a serialized FAQ
 * list, and keeps them for lookups. PopulateCacheForManufacturer and PopulateCacheForFAQ store the
 * URI in a shared field and start an asynchronous WebClient read. Each completion handler unzips
 * the first archive entry and fills Manufacturers or faqList. Until the matching download has
 * finished, GetManufacturers returns an empty list and GetFAQId returns 0. GetFAQUrl writes to the
 * same URI field, so each Populate call must be given its own URI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common.Utils;

namespace Calbelia.Harmony.Web.Data.Access
{
    [Singleton]
    public class WebManufacturerCache
    {
        #region Properties

        /// <summary>
        /// Shared by both downloads and GetFAQUrl. OpenReadAsync reads it at the moment of the
        /// call, so overwriting it later does not change a download already started.
        /// </summary>
        private Uri m_DownlaodUri;
        protected String DeviceFaq;
        private string m_RetrieveFAQ;

        #endregion

        #region Constructor

        public WebManufacturerCache()
        {
        }

        /// <summary>
        /// Returns as soon as the download has started; Manufacturers is filled later by
        /// client_OpenReadCompleted1.
        /// </summary>
        public void PopulateCacheForManufacturer(Uri downloadLocation)
        {
            m_DownlaodUri = downloadLocation;
            DownloadManufactureList();
        }

        public void PopulateCacheForFAQ(Uri downloadLocation, string faqforDevice)
        {
            m_DownlaodUri = downloadLocation;
            m_RetrieveFAQ = faqforDevice;
            DownloadFAQList();
        }

        #region ManufacturerCode

        protected List<String> Manufacturers;

        /// <summary>
        /// A new WebClient is created for each call, so overlapping downloads each get their own
        /// completion handler.
        /// </summary>
        protected void DownloadManufactureList()
        {
            var client = new WebClient();
            client.OpenReadCompleted += client_OpenReadCompleted1;

            client.OpenReadAsync(m_DownlaodUri);
        }

        /// <summary>
        /// The result arrives on client_OpenReadCompleted2, which replaces faqList.
        /// </summary>
        protected void DownloadFAQList()
        {
            WebClient client = new WebClient();
            client.OpenReadCompleted += client_OpenReadCompleted2;
            client.OpenReadAsync(m_DownlaodUri);
        }

        #endregion

        #endregion

        /// <summary>
        /// Retrieves FAQ Information
        /// </summary>
        /// <param name="manufacturer">ProductManufacturer</param>
        /// <param name="model">ProductModel</param>
        /// <param name="OriginalProductIdentifier">DAMActivityName in Acticonsole</param>
        /// <returns>FAQ URL</returns>
        public string GetFAQUrl(String manufacturer, String model, String OriginalProductIdentifier)
        {
            string currentLanguage = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            // The configured format string takes manufacturer, model and identifier as {0}, {1}
            // and {2}. The client tag, the culture's two-letter language (for example en under
            // en-US) and a fresh GUID are appended, so no two calls build the same URL.
            m_DownlaodUri = new Uri(string.Format(GlobalState.GetValue<string>("/martiniWeb/DocumentServiceUrl"), manufacturer, model, OriginalProductIdentifier) + "&client=silverlight" + "&lang=" + currentLanguage + "&guid=" + System.Guid.NewGuid().ToString());
            return Convert.ToString(Convert.ToString(m_DownlaodUri));
        }

        #region Http Event

        #region Manufacturer Event

        protected void client_OpenReadCompleted1(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                using (var stream = new ZipInputStream(e.Result))
                {
                    // Only the first archive entry is read, and its return value is not checked.
                    stream.GetNextEntry();
                    var retVal = GetManufacturersList(stream);
                    // Splitting on both CR and LF with empty entries removed handles CRLF and LF
                    // files alike; for example "A\r\nB\r\n\r\n" gives ["A", "B"].
                    Manufacturers = new List<String>(retVal.Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries));
                    // Removes every entry equal to CalbeliaHarmony, ignoring case.
                    Manufacturers = Manufacturers.Where(m => !m.Equals("CalbeliaHarmony", StringComparison.OrdinalIgnoreCase)).ToList();
                }
            }
            else
            {
                // On a failed download the list becomes empty rather than staying null, so
                // GetManufacturers still returns an empty result.
                Manufacturers = new List<string>();
            }
        }

        protected void client_OpenReadCompleted2(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                using (var stream = new ZipInputStream(e.Result))
                {
                    // With an empty archive, faqList keeps whatever value it had before.
                    var entry = stream.GetNextEntry();
                    if(entry != null)
                    {
                        // Passing true lets the reader switch encoding when the text starts with a
                        // byte order mark.
                        var inputStream =
                        new StreamReader(stream, new AccentedCharacterEncoding(), true);
                
                        string retVal = inputStream.ReadToEnd();

                        string[] ArrayFaqs = retVal.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        // Joining with no separator removes every line break, so "<a>\r\n<b/>"
                        // becomes "<a><b/>". Any text value that spanned lines is joined without a
                        // break.
                        var  str = string.Join("",ArrayFaqs);
                       
                        // The joined text is re-encoded as UTF-8 for the reader, and the Max
                        // quotas lift the reader's size limits.
                        XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(Encoding.UTF8.GetBytes(str), XmlDictionaryReaderQuotas.Max);
                        DataContractSerializer dcs = new DataContractSerializer(typeof(List<FAQ>));
                        // Passing false skips the check of the root element name against the
                        // List<FAQ> contract.
                        faqList = (List<FAQ>)dcs.ReadObject(reader, false);
                        reader.Close();
                    }
                }
            }
        }

        private String GetManufacturersList(Stream stream)
        {
            var inputStream =
                new StreamReader(stream, new AccentedCharacterEncoding(), true);
            return inputStream.ReadToEnd();
        }

        /// <summary>
        /// Copies the stream in 32 KB chunks until Read returns zero or less, then returns all
        /// bytes collected.
        /// </summary>
        public static byte[] ReadFully(Stream stream)
        {
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        return ms.ToArray();
                    ms.Write(buffer, 0, read);
                }
            }
        }
        #endregion

        /// <summary>
        /// Prefix match ignoring case, so an empty string returns every manufacturer. A null
        /// argument makes StartsWith throw.
        /// </summary>
        public List<String> GetManufacturers(String SelectedManufacturer)
        {
            if (Manufacturers != null)
            {
                var searchMatches = new List<String>();
                foreach (var manufacturer in Manufacturers)
                {
                    if (manufacturer.StartsWith(SelectedManufacturer, StringComparison.OrdinalIgnoreCase))
                        searchMatches.Add(manufacturer);
                }
                return searchMatches;
            }

            return new List<String>();
        }


        /// <summary>
        /// Gets FAQ ID
        /// 
        /// </summary>
        /// <param name="manufacturer">search string for manufacturer</param>
        /// <param name="modelno">search string for modelname</param>
        /// <returns>FAQID</returns>
        public int GetFAQId(string manufacturer, string modelno)
        {
            // A null argument gives 0, the same value as when nothing matches.
            if (manufacturer == null || modelno == null)
                return 0;
            // All whitespace is stripped from both sides before comparing, so "XB 360" matches
            // "xb360". The first matching entry wins.
            string modelName = Regex.Replace(modelno, @"\s", "");
            string ManufacturerText = Regex.Replace(manufacturer, @"\s", "");
            if (faqList != null)
            {
                foreach (FAQ faq in faqList)
                {
                    string FqaManufacturer = Regex.Replace(faq.Manufacturer, @"\s", "");
                    string FqaModelnumber = Regex.Replace(faq.ModelNumber, @"\s", "");
                    if ((string.Equals(FqaManufacturer, ManufacturerText, StringComparison.OrdinalIgnoreCase)) && (string.Equals(FqaModelnumber, modelName, StringComparison.OrdinalIgnoreCase)))
                    {
                        return faq.FAQId;
                    }
                }
            }
            return 0;
        }

        protected List<FAQ> faqList;

       /// <summary>
       /// Checks Whther the current Host device is roku streaming devie or not
       /// </summary>
       /// <param name="ParentDeviceManufacturer">Parernt device manufacturer</param>
       /// <param name="ParentDeviceModel">Parent device Model</param>
       /// <returns>a booleab whther it is roku steaming device or not</returns>
        public bool IsRokuStreamingDevice(string ParentDeviceManufacturer, string ParentDeviceModel)
        {
            try
            {
                // Added the Replace method to remove the extra space that might be coming from 
                // database for the device
                string productManufacturer = ParentDeviceManufacturer.Replace(" ", string.Empty);
                // Only space characters are removed here, not tabs, so "Streaming Stick" matches
                // but a tab-separated name does not. A null argument throws inside the try block;
                // the exception is logged and the method returns false.
                string productModel = ParentDeviceModel.Replace(" ", string.Empty);
                if ("Roku".Equals(productManufacturer, StringComparison.OrdinalIgnoreCase)
                    && "StreamingStick".Equals(productModel, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            catch (Exception excp)
            {
                ClientSideLogger.Log(TargetOperation.LogMartiniInfo, UserEventType.ConsumerApplication
                 , TargetType.MartiniWeb, SubType.Failure
                 , new NameValuePair()
                 {
                     Name = "Error Occured And Caught",
                     Value = "WebManufacturerCache: IsRokuStreamingDevice"
                 }
                  , new NameValuePair()
                  {
                      Name = "Exception Message",
                      Value = excp.Message
                  });
            }
            return false;
        }

        #endregion
    }
}
