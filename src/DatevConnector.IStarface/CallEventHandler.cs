/*
 * Delegate for call events raised with a StarfaceCallEventArgs payload.
 */
using DatevConnector.Domain;

namespace DatevConnector.IStarface
{
    internal delegate void CallEventHandler(object sender,
        StarfaceCallEventArgs e);
}
