using System;
using System.Security.Cryptography;
using System.Text;

namespace DatevConnector.StarfaceRpc
{
    class AuthToken
    {
        public string Token { get; private set; }

        public AuthToken(string user, string password)
        {
            var md5 = MD5.Create();
            // Non-ASCII characters in user or password are encoded as '?' before hashing.
            var bytes = Encoding.ASCII.GetBytes(String.Format("{0}*{1}", user, password));
            var hashBytes = md5.ComputeHash(bytes);

            StringBuilder sStringBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sStringBuilder.Append(hashBytes[i].ToString("X2"));
            }

            // 16 hash bytes give 32 hex digits, lowered from the uppercase "X2" output.
            Token = sStringBuilder.ToString().ToLowerInvariant();
        }
    }
}
