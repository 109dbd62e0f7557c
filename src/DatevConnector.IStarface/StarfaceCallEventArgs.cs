/*
 * Carries one domain CallEvent, ordinary or queue, from the event handlers to their subscribers.
 */
using System;
using DatevConnector.Domain;

namespace DatevConnector.IStarface
{
    internal class StarfaceCallEventArgs: EventArgs
    {
        public CallEvent CallEvent { get; set; }

        public StarfaceCallEventArgs(CallEvent ce)
        {
            this.CallEvent = ce;
        }
    }
}
