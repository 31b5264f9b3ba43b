namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The tokens of a sign-in through the identity provider; member names are kept as they are
    /// in its JSON answer.
    /// </summary>
    public class LIPSignInResponse
    {
        public string access_token { get; set; }
        public string id_token { get; set; }
        public bool email_verified { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
    }
}
