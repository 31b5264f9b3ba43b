/*
 * Encrypts strings with AES and decrypts them again. Both methods derive the same key and IV from
 * PASSWORD and SALT through PBKDF2, so Decrypt can only recover text that Encrypt produced.
 * Encrypt returns Base64. Decrypt returns an empty string instead of throwing when its input is
 * not Base64 or will not decrypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Calbelia.Harmony.Web.Data.Web
{
    internal static class Crypto
    {
        private const string PASSWORD = "PLACEHOLDER_PASSWORD";
        private const string SALT = "PLACEHOLDER_SALT";

        public static string Encrypt(string input)
        {
            var plainText = input;
            var plainBytes = Encoding.UTF8.GetBytes(plainText);
            var saltBytes = Encoding.UTF8.GetBytes(SALT);
            var engine = new AesManaged();
            var rfc2898 = new Rfc2898DeriveBytes(PASSWORD, saltBytes);

            engine.BlockSize = engine.LegalBlockSizes[0].MaxSize;
            engine.KeySize = engine.LegalKeySizes[0].MaxSize;
            // For AES the largest legal key size is 256 bits and the largest block size is 128
            // bits. The code draws 32 key bytes and then 16 IV bytes from one derivation stream.
            // Decrypt must draw them in the same order, or the IV will not match.
            engine.Key = rfc2898.GetBytes(engine.KeySize / 8);
            engine.IV = rfc2898.GetBytes(engine.BlockSize / 8);

            
            var encyptor = engine.CreateEncryptor();

            var ms = new MemoryStream();

            var cs = new CryptoStream(ms, encyptor, CryptoStreamMode.Write);
            cs.Write(plainBytes, 0, plainBytes.Length);
            //Don't need do a Read of the stream, since we can just use the write memory stream

            cs.Flush();
            // Close writes the final padded block, which Flush does not, so the memory stream
            // holds the full ciphertext only after this call. For example, 5 plaintext bytes
            // become one 16-byte block, which is 24 Base64 characters.
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }

        public static string Decrypt(string base64Input)
        {
            // Turns spaces back into '+' signs, because URL form decoding changes '+' into a
            // space.
            base64Input = base64Input.Replace(" ", "+");
            byte[] cipherBytes;
            try
            {
                cipherBytes = Convert.FromBase64String(base64Input);
            }
            catch (FormatException)
            {
                return string.Empty;
            }

            var saltBytes = Encoding.UTF8.GetBytes(SALT);
            var engine = new AesManaged();
            var rfc2898 = new Rfc2898DeriveBytes(PASSWORD, saltBytes);

            engine.BlockSize = engine.LegalBlockSizes[0].MaxSize;
            engine.KeySize = engine.LegalKeySizes[0].MaxSize;
            engine.Key = rfc2898.GetBytes(engine.KeySize / 8);
            engine.IV = rfc2898.GetBytes(engine.BlockSize / 8);

            var decryptor = engine.CreateDecryptor();
            MemoryStream ms;
            try
            {
                ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
                cs.Write(cipherBytes, 0, cipherBytes.Length);
                //No need to Read, we can just just use the contents of the write memory stream

                cs.Flush();
                cs.Close();
                var plainBytes = ms.ToArray();

                return Encoding.UTF8.GetString(plainBytes, 0, plainBytes.Length);
            }
            catch (Exception)
            {
                // A wrong key or bad padding throws at Close and also ends up as an empty string.
                return string.Empty;
            }
        }
    }
}
