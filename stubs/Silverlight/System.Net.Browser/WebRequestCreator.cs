// Stands in for System.Net.Browser.WebRequestCreator of the Silverlight plug-in: both the client and
// the browser HTTP stacks create a plain HttpWebRequest.
namespace System.Net.Browser
{
    public static partial class WebRequestCreator
    {
        private static readonly IWebRequestCreate clientHttp = new HttpRequestCreator();
        private static readonly IWebRequestCreate browserHttp = new HttpRequestCreator();

        public static IWebRequestCreate ClientHttp
        {
            get { return clientHttp; }
        }

        public static IWebRequestCreate BrowserHttp
        {
            get { return browserHttp; }
        }

        private class HttpRequestCreator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateHttp(uri);
            }
        }
    }
}
