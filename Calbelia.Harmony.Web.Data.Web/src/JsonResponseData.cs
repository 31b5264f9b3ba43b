/*
 * Bundles one HTTP response: its originating HttpWebRequest, an untyped Result, an opaque
 * UserState object, and status and caching header values.
 */
using System.Net;

namespace Calbelia.Harmony.Web.Data.Web
{
   public class JsonResponseData
   {
      public HttpWebRequest Request
      { get; set; }

      public object Result
      { get; set; }

      public object UserState
      { get; set; }

      public string ETag
      { get; set; }

      public HttpStatusCode StatusCode
      { get; set; }

      public string ContentType
      { get; set; }

      public string CacheControl
      { get; set; }
   }


}
