/*
 * Forwards connection status from the UCI client as ConnectionEventArgs: a connection error is
 * reported as false, and a state change passes its flag through. Dispose drops all subscribers.
 */
using de.starface.integration.uci.v30.client;
using DatevConnector.Domain;
using System;


namespace DatevConnector.IStarface.Handler
{
    class UciConnectionEventHandler : UciConnectionEvents, IDisposable
    {

        public event ConnectionEventHandler ConnectionEvent;

        public void receiveConnectionError(UcpConnectionFailedException ucfe)
        {
            if (ConnectionEvent != null)
            {
                ConnectionEvent(this, new ConnectionEventArgs(false));
            }
        }

        public void receiveConnectionState(bool b)
        {
            if (ConnectionEvent != null)
            {
                ConnectionEvent(this, new ConnectionEventArgs(b));
            }
        }

        public void Dispose()
        {
            ConnectionEvent = null;
        }
    }

}
