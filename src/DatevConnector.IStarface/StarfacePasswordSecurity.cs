/*
 * Builds the secret sent at login: an all-digit login gets a two-step SHA-512 hash, and any other
 * login sends the password unchanged.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DatevConnector.IStarface
{
    internal class StarfacePasswordSecurity
    {
        /// <summary>
        /// Fixed separator placed between the login and the password hash.
        /// </summary>
        private const string NONCE = "*";

        public static string createXmppSecret(string login, string passwd)
        {
            // An empty login also passes All and is hashed; a null login throws.
            if (login.All(char.IsDigit))
            {
                // login is an extension: we need to hash the password
                return sha512(login + NONCE + sha512(passwd).ToLower()).ToLower();
            }
            return passwd;
        }

        private static string sha512(string input)
        {
            using (SHA512 sha512Generator = new SHA512Managed())
            {
                byte[] buf = sha512Generator.ComputeHash(Encoding.UTF8.GetBytes(input));

                StringBuilder sb = new StringBuilder(128);
                foreach (var b in buf)
                {
                    // X2 gives two uppercase hex digits per byte, 128 characters in all;
                    // createXmppSecret lowercases the result.
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
