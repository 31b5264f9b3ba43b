namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    /// <summary>
    /// The header names, log entry names and HTTP methods of the REST calls. The authorization and
    /// transaction id headers are the ones the SOAP calls send too.
    /// </summary>
    public class ValueConstants
    {
        public const string AuthorizationEntry = RestConstants.Authorization;
        public const string TransactionIdEntry = RestConstants.TransactionId;
        public const string ActionEntry = "Action";
        public const string CommentEntry = "comment";
        public const string ETagEntry = "ETag";
        public const string Get = "GET";
        public const string Put = "PUT";
        public const string Post = "POST";
    }
}
