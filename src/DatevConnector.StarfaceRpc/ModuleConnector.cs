/*
 * Verifies a user through a named server module. Connect sends the preshared auth string and the
 * user name to the module's Connect method through the inherited XML-RPC Call. It accepts the
 * reply only when its result field equals the lowercase hex SHA-256 of "valid-user-" followed by
 * the user name. A null reply, which the base class returns on transport, fault or URL errors,
 * becomes a ModuleUnavailableException instead of a false result.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DatevConnector.StarfaceRpc
{
    public class ModuleConnector : StarfaceXmlRpc
    {
        private string ModuleName { get; set; }

        private string PreSharedAuth { get; set; }

        public ModuleConnector(string server, string moduleName, string moduleAuthString, int port = 443)
            : base(server, port)
        {
            ModuleName = moduleName;
            PreSharedAuth = moduleAuthString;
        }

        public bool Connect(string user)
        {
            var args = new System.Collections.Generic.Dictionary<string, object>();
            args.Add("auth", PreSharedAuth);
            args.Add("user", user);

            var result = Call(string.Format("{0}.Connect", ModuleName), args);
            if (result == null)
            {
                throw new ModuleUnavailableException("STARFACE or application module not available");
            }

            string ret = result["result"].ToString();
            string validUser = string.Format("valid-user-{0}", user);
            string checksum = hexSha256(validUser);

            // string.Equals here is ordinal and case-sensitive, so the server's digest must also
            // be lowercase hex to match.
            return ret.Equals(checksum);
        }

        private string hexSha256(string value)
        {
            SHA256 shaM = SHA256.Create();
            shaM.ComputeHash(Encoding.UTF8.GetBytes(value));
            return BitConverter.ToString(shaM.Hash).Replace("-", string.Empty).ToLower();
        }
    }
    public class ModuleUnavailableException : Exception
    {
        public ModuleUnavailableException()
        {
        }

        public ModuleUnavailableException(string message)
            : base(message)
        {
        }
    }
}
