/*
 * Delegate for connection state changes carrying a ConnectionEventArgs payload.
 */
using DatevConnector.Domain;

namespace DatevConnector.IStarface
{
    internal delegate void ConnectionEventHandler(object sender, ConnectionEventArgs e);
}
