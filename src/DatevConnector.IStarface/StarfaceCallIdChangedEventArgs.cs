/*
 * Carries one CallIdChangedEvent, holding an old and a new call id, from the handlers to their
 * subscribers.
 */
using System;
using DatevConnector.Domain;

namespace DatevConnector.IStarface
{
    internal class StarfaceCallIdChangedEventArgs: EventArgs
    {
        public CallIdChangedEvent CallIdChangedEvent { get; set; }

        public StarfaceCallIdChangedEventArgs(CallIdChangedEvent ce)
        {
            this.CallIdChangedEvent = ce;
        }
    }
}
