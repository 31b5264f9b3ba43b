/*
 * Fakes the help content service: a request builds a small help XML document for the id and locale
 * and raises the completion event synchronously, so a handler must be attached beforehand. The
 * one-argument overload takes the locale from the current thread's culture name, such as "en-US".
 */
using System;
using System.Threading;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockHelpContentClient : IHelpContentClient
    {
        #region IHelpContentClient Members
        public event EventHandler<GetHelpDocumentCompletedEventArgs> GetHelpDocumentCompleted;

        public void GetHelpDocumentAsync(string documentId)
        {
            GetHelpDocumentAsync(Thread.CurrentThread.CurrentCulture.Name, documentId);
        }

        public void GetHelpDocumentAsync(string locale, string documentId)
        {
            // Next(200, 2000) gives 200 through 1999; the number is the link target, and its
            // parity picks the media: even adds an image, odd a video.
            int random = new Random().Next(200, 2000);
            string strRandom = random.ToString();

            string content = "This is the content of document id {0}<br />";
            content += "<a href=\"" + strRandom + "\">Another Topic by Document ID</a><br />";
            content += "<a href=\"http://www.vendor.example/index.cfm/remotes/universal_remotes/devices/377&cl=ca,en\">External Document</a><br />";
            if (random % 2 == 0)
            {
                content += "<img src=\"http://www.vendor.example/repository/149/jpg/832.1.0.jpg/\" /><br />";
            }
            else
            {
                content += "<video src=\"http://media.example/video/test.WMV\" width=\"200\" height=\"100\" />";
            }

            // Escaped into entities so the markup sits as text inside the content element; braces
            // are untouched, so the {0} survives into the Format below, where the document id
            // fills it.
            string stringSafeContent = content.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");

            string helpXml = @"<?xml version=""1.0"" encoding=""utf-8"" ?>";
            helpXml += "<help>";
            helpXml += string.Format("<title>This is the title of document id {0} - {1}</title>", documentId, locale);
            helpXml += string.Format("<content>" + stringSafeContent + "</content>", documentId);
            helpXml += string.Format("<fontfamily>Tahoma</fontfamily>", documentId);
            helpXml += string.Format("<fontsize>10</fontsize>", documentId);
            helpXml += "</help>";

            // No user state is taken by this method, so the event always carries null.
            GetHelpDocumentCompleted.Invoke(this, new GetHelpDocumentCompletedEventArgs(new object[] { helpXml }, null, false, null));
        }
        #endregion
    }
}
