/*
 * Declares the phone-system contract the connector programs against. The connection settings come
 * in one call, opening and closing the connection are separate calls, and each of the three event
 * kinds has a matching add and remove method taking a delegate from PbxEvents.
 */
namespace DatevConnector.Domain
{
    /// <summary>
    /// A phone system connection: connects, raises call, call-id and connection events, and dials
    /// and drops calls.
    /// </summary>
    public interface IPbxController
    {
        void PrepareConnection(string host, int port, string login, string password, string licenseModuleName, string licenseKey, int licensePort, string dialPrefix);
        void OpenConnection();
        void CloseConnection();
        void AddCallEventHandler(PbxCallEventHandler handler);
        void AddCallIdChangedEventHandler(PbxCallIdChangedEventHandler handler);
        void AddConnectionStateHandler(PbxConnectionStateHandler handler);
        void RemoveCallEventHandler(PbxCallEventHandler handler);
        void RemoveCallIdChangedEventHandler(PbxCallIdChangedEventHandler handler);
        void RemoveConnectionStateHandler(PbxConnectionStateHandler handler);
        void Dial(string number, string callId);
        void Drop(string callId);
    }
}
