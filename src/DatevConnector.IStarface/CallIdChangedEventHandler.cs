/*
 * Delegate for call id changes raised with a StarfaceCallIdChangedEventArgs payload.
 */
using DatevConnector.Domain;

namespace DatevConnector.IStarface
{
    internal delegate void CallIdChangedEventHandler(object sender, StarfaceCallIdChangedEventArgs e);
}
