// Stand-in for Silverlight's System.Net.Browser.WebRequestCreator: both the client and the browser HTTP
// stacks make a real HttpWebRequest here.
using System;
using System.Net;

namespace System.Net.Browser
{
    public static partial class WebRequestCreator
    {
        static readonly IWebRequestCreate http = new HttpCreator();

        public static IWebRequestCreate ClientHttp { get { return http; } }

        public static IWebRequestCreate BrowserHttp { get { return http; } }

        sealed class HttpCreator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                // CreateHttp takes the framework's own HTTP creator, not a prefix registered with this one.
                return WebRequest.CreateHttp(uri);
            }
        }
    }
}
