using System.Security.Cryptography;
using System.Text;

namespace Calbelia.Harmony.Web.Library.Common.Utils
{
    /// <summary>
    /// One-way hashing of identifiers that are logged or sent without the user's data consent.
    /// </summary>
    public static class EncryptionUtils
    {
        /// <summary>
        /// The SHA-256 hash of the text's UTF-8 bytes, as lower-case hex.
        /// </summary>
        public static string ComputeHash(string input)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(input));
                var result = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("x2"));
                }

                return result.ToString();
            }
        }
    }
}
