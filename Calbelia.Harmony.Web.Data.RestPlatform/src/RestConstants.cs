/*
 * Shared string constants for the cookie names, HTTP header names and content types used when
 * requests are built and responses are read. The cookie names are lowercase.
 */
namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    public class RestConstants
    {
        public const string HarmonyAuth = "harmonyauth";
        public const string AuthToken = "authtoken";
        public const string JsonContentType = "application/json";
        public const string CalbeliaAcceptLanguage = "Calbelia-Accept-Language";
        public const string CalbeliaAPIKey = "Calbelia-API-Key";
        public const string ImagePngType = "image/png";
        public const string ImageJpgType = "image/jpeg";
        /// <summary>
        /// ExtractContentType rewrites a content type exactly equal to this value as ImagePngType.
        /// </summary>
        public const string BinaryOctetStream = "binary/octet-stream";
        /// <summary>
        /// A cache control value equal to this exact text is dropped by ExtractCacheControl.
        /// </summary>
        public const string CacheControlPrivate = "private";
        public const string TransactionId = "TransactionId";
        public const string Authorization = "Authorization";
    }
}
