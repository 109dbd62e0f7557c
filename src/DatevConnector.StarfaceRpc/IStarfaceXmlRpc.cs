/*
 * XML-RPC proxy contract whose two Call overloads send either nothing or one struct.
 */
using CookComputing.XmlRpc;

namespace DatevConnector.StarfaceRpc
{
    public interface IStarfaceXmlRpc : IXmlRpcProxy
    {
        [XmlRpcMethod]
        XmlRpcStruct Call();

        [XmlRpcMethod]
        XmlRpcStruct Call(XmlRpcStruct input);
    }
}
