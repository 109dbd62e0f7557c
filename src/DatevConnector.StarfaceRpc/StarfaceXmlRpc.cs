/*
 * Each instance wraps one generated XML-RPC proxy for derived connectors. The constructors build
 * the HTTPS xml-rpc endpoint from server and port, and one also appends a token that AuthToken
 * derives from user and password. Call stores the method name on that shared proxy right before
 * each request, so requests on one instance must not overlap. Transport errors, XML-RPC faults and
 * malformed URLs come back as null rather than exceptions.
 */
using System.Collections;
using CookComputing.XmlRpc;
using System.Net;
using CookComputing;
using System;

namespace DatevConnector.StarfaceRpc
{
    public abstract class StarfaceXmlRpc
    {
        private IStarfaceXmlRpc Caller { get; set; }

        protected StarfaceXmlRpc(string server, int port = 443)
        {
            Caller = (IStarfaceXmlRpc) XmlRpcProxyGen.Create(typeof (IStarfaceXmlRpc));
            Caller.Url = string.Format("https://{0}:{1}/xml-rpc", server, port);
            // ServicePointManager is static, so this protocol choice applies to every HTTPS
            // connection in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        protected StarfaceXmlRpc(string server, string user, string password, int port = 443)
        {
            var auth = new AuthToken(user, password);
            Caller = (IStarfaceXmlRpc)XmlRpcProxyGen.Create(typeof(IStarfaceXmlRpc));
            Caller.Url = string.Format("https://{0}:{1}/xml-rpc?de.vertico.starface.auth={2}", server, port, auth.Token);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        protected XmlRpcStruct Call(string methodName, IDictionary args)
        {
            XmlRpcStruct input = new XmlRpcStruct();

            Caller.XmlRpcMethod = methodName;

            if (args != null)
            {
                foreach (DictionaryEntry arg in args)
                {
                    // Every value is sent as its ToString text, so numbers and booleans reach the
                    // server as strings.
                    input.Add(arg.Key, arg.Value.ToString());
                }
            }

            try
            {
                // A null dictionary sends no parameters, whereas an empty one sends an empty
                // struct.
                if (args == null)
                {
                    return Caller.Call();
                }

                return Caller.Call(input);
            }
            catch (Exception ex)
            {
                if (ex is XmlRpcNullReferenceException || ex is XmlRpcFaultException || ex is WebException ||
                    ex is XmlRpcServerException)
                {
                    // Something went wrong.
                    return null;
                }
                if(ex is UriFormatException)
                {
                    return null;
                }
                throw;
            }
        }
    }
}
