using System;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
        /// <summary>
        /// Text hashes, returned as Base64 text of the digest.
        /// </summary>
        public class Hashing
        {
                public enum HashingTypes
                {
                        MD5
                }

                /// <summary>
                /// Hashes the UTF-8 bytes of the text, e.g. MD5 of "" gives "1B2M2Y8AsgTpgAmY7PhCfg==".
                /// </summary>
                public static string Hash(string text, HashingTypes hashType)
                {
                        using (HashAlgorithm algorithm = MD5.Create())
                        {
                                byte[] digest = algorithm.ComputeHash(Encoding.UTF8.GetBytes(text));
                                return Convert.ToBase64String(digest);
                        }
                }
        }
}
