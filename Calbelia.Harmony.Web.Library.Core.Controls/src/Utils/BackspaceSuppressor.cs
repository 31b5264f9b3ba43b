/*
 * Downloads a zipped XML list of browsers asynchronously. If the running browser matches any
 * BrowserInfo entry, it attaches a document keydown handler that cancels the browser's default
 * Backspace action and applies the backspace to the focused MagicTextBox instead. Initialize only
 * starts the download. The completion handler reads the first zip entry as XML and passes it to
 * ValidateAndAttach, which compares each entry with the browser name, browser version, OS string
 * and user agent. Download errors, cancellation and exceptions during parsing leave nothing
 * attached.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Input;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using Environment = System.Environment;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
    public class BackspaceSuppressor
    {
        public static void Initialize(Uri browsersInfoUri)
        {
            var client = new WebClient();
            client.OpenReadCompleted += client_OpenReadCompleted;
            // Returns immediately. The check and any handler attachment happen later in
            // client_OpenReadCompleted.
            client.OpenReadAsync(browsersInfoUri);
        }

        static void client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                try
                {
                    // Only the first entry is read. XDocument.Load consumes the entry data from
                    // the stream's current position.
                    using (var zipStream = new ZipInputStream(e.Result))
                    {
                        //The resource is in the first entry of zip file
                        var zipEntry = zipStream.GetNextEntry();
                        if (zipEntry != null)
                        {
                            ValidateAndAttach(XDocument.Load(zipStream));
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private static void TriggerBackSpace()
        {
            // Only a focused MagicTextBox is affected. For any other focused element the key is
            // still prevented but nothing is deleted.
            var magicTextBox = FocusManager.GetFocusedElement() as MagicTextBox;

            if (null != magicTextBox
                && magicTextBox.IsReadOnly == false
                && magicTextBox.IsEnabled
                && magicTextBox.Text.Length > 0)
            {
                magicTextBox.TriggerBackspace();
            }
        }

        private static void HandleKeyDownOnDocument(object sender, HtmlEventArgs e)
        {
            // Only Shift held alone lets the browser default go through. Backspace with no
            // modifiers, or with Ctrl, or with Shift plus Ctrl, is suppressed.
            if ((e.KeyCode == (int)KeyCodes.Backspace) && (Keyboard.Modifiers != ModifierKeys.Shift))
            {
                e.PreventDefault();
                TriggerBackSpace();
            }
        }

        private static void ValidateAndAttach(XDocument browsersInfo)
        {
            if (browsersInfo != null)
            {
                string browserName = HtmlPage.BrowserInformation.ProductName;
                string browserVersion = HtmlPage.BrowserInformation.ProductVersion;
                var userAgent = HtmlPage.BrowserInformation.UserAgent;
                var osName = Environment.OSVersion.ToString();

                // Any stops at the first matching entry, so the handler is attached at most once
                // per call.
                if (browsersInfo.Root.Elements("BrowserInfo").Any(
                    bi => IsBrowserInfoMatches(bi, browserName, browserVersion, osName, userAgent)))
                {
                    HtmlPage.Document.AttachEvent("onkeydown", HandleKeyDownOnDocument);
                }
            }
        }

        /// <summary>
        /// All three attributes must be present and non-blank, and the name must match exactly. The
        /// os value only has to appear inside Environment.OSVersion.ToString().
        /// </summary>
        private static bool IsBrowserInfoMatches(XElement browserInfo,
            string actualBrowserName, string actualBrowserVersion, string actualOSName, string userAgent)
        {
            var nameAttribute = browserInfo.Attribute("name");
            var versionAttribute = browserInfo.Attribute("version");
            var osAttribute = browserInfo.Attribute("os");
            if (nameAttribute != null && !string.IsNullOrWhiteSpace(nameAttribute.Value)
                && versionAttribute != null && !string.IsNullOrWhiteSpace(versionAttribute.Value)
                && osAttribute != null && !string.IsNullOrWhiteSpace(osAttribute.Value)
                && actualBrowserName == nameAttribute.Value
                && actualOSName.Contains(osAttribute.Value))
            {
                if (actualBrowserName == "Safari")
                {
                    // For Safari the version is taken from the lowercased user agent followed by a
                    // space. For example, version "5.1" matches "version/5.1 safari" but not
                    // "version/5.10 safari".
                    return userAgent.ToLower().Contains(string.Format("version/{0} ", versionAttribute.Value));
                }
                else
                {
                    // Other browsers use a prefix test, so version "5" matches ProductVersion
                    // "5.0.1" and also "50.0".
                    return actualBrowserVersion.StartsWith(versionAttribute.Value);
                }
            }
            return false;
        }
    }
}
