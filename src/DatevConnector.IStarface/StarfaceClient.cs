/*
 * Wraps one UCI proxy connection: it builds the XMPP transport, connects with credentials,
 * subscribes the three event handlers and exposes their events, and sends dial and hangup
 * requests. Open must run before placeCallWithPhone or dropCall, because it sets the request
 * objects they use; Close disposes the handlers and disconnects. A single concurrent dictionary of
 * queue settings is created here, handed to both the call and the queue handler, and filled by
 * FetchQueues at the end of Open.
 */
using de.starface.integration.uci.java.v30.messages.events;
using de.starface.integration.uci.java.v30.messages.requests;
using de.starface.integration.uci.java.v30.types;
using DatevConnector.IStarface.Handler;
using de.starface.integration.uci.v30.client;
using de.starface.integration.uci.v30.client.transport;
using de.starface.integration.uci.v30.client.transport.xmpp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DatevConnector.IStarface
{
    internal class StarfaceClient
    {

        /// <summary>
        /// Custom accessors pass each subscription on to the handler object and lock on that
        /// object, so that adds and removes on the same handler do not interleave.
        /// </summary>
        public event ConnectionEventHandler ConnectionEvent
        {
            add
            {
                lock (connectionEventHandler)
                {
                    connectionEventHandler.ConnectionEvent += value;
                }
            }
            remove
            {
                lock (connectionEventHandler)
                {
                    connectionEventHandler.ConnectionEvent -= value;
                }
            }
        }

        /// <summary>
        /// One subscription registers the same delegate on both the call handler and the queue
        /// handler, so subscribers get ordinary calls and queue calls through one event.
        /// </summary>
        public event CallEventHandler CallEvent
        {
            add
            {
                lock (callEventHandler)
                {
                    callEventHandler.CallEvent += value;
                }
                lock (queueEventHandler)
                {
                    queueEventHandler.CallEvent += value;
                }
            }
            remove
            {
                lock (callEventHandler)
                {
                    callEventHandler.CallEvent -= value;
                }
                lock (queueEventHandler)
                {
                    queueEventHandler.CallEvent -= value;
                }
            }
        }

        /// <summary>
        /// Id changes are likewise collected from both handlers.
        /// </summary>
        public event CallIdChangedEventHandler CallIdChangedEvent
        {
            add
            {
                lock (callEventHandler)
                {
                    callEventHandler.CallIdChangedEvent += value;
                }
                lock (queueEventHandler)
                {
                    queueEventHandler.CallIdChangedEvent += value;
                }
            }
            remove
            {

                lock (callEventHandler)
                {
                    callEventHandler.CallIdChangedEvent -= value;
                }
                lock (queueEventHandler)
                {
                    queueEventHandler.CallIdChangedEvent -= value;
                }
            }
        }

        

        private UciProxyFactory proxyFactory;
        private UciProxy proxy;
        private UciCallRequests requests;
        private UciQueueRequests queueRequests;
        private IDictionary<int,QueueSetting> queueSettings;

        UciConnectionEventHandler connectionEventHandler;
        UciCallEventHandler callEventHandler;
        UciQueueEventHandler queueEventHandler;
        public StarfaceClient(string host, int port, string dialPrefix)
        {
            // The same instance goes to both handlers below, so entries added by FetchQueues are
            // seen by both.
            queueSettings = new ConcurrentDictionary<int, QueueSetting>();
            // The first argument gets a new Guid each time, so two clients never share it.
            UcpTransportFactory transport = new XmppUcpTransportFactory(
                string.Format("DATEV-Connector-{0}", Guid.NewGuid()), host, port, true);
            proxyFactory = UciProxyFactory.createWithTransportFactory(transport);
            connectionEventHandler = new UciConnectionEventHandler();
            callEventHandler = new UciCallEventHandler(queueSettings, dialPrefix);
            queueEventHandler = new UciQueueEventHandler(queueSettings);
        }

        public void Open(string login, string password)
        {
            // The secret is the raw password or, for an all-digit login, a hash; see
            // createXmppSecret.
            proxy = proxyFactory.createUciProxy(login,
                StarfacePasswordSecurity.createXmppSecret(login, password));
            //add event listeners
            proxy.addConnectionEventListener(connectionEventHandler);
            // The connection listener is added before connect so that state changes during the
            // connect reach it.
            proxy.connect();
            requests = (UciCallRequests) proxy.getRequests(typeof(UciCallRequests));
            // Call events and queue events each go to their handler; the call handler leaves queue
            // calls to the queue handler.
            proxy.subscribeEventsAsync(callEventHandler, typeof (UciCallEvents));
            proxy.subscribeEventsAsync(queueEventHandler, typeof (UciQueueEvents));
            queueRequests = (UciQueueRequests) proxy.getRequests(typeof (UciQueueRequests));
            // Queue settings are loaded last, after both subscriptions; a queue event arriving
            // earlier finds an empty dictionary and gets the fallback name.
            FetchQueues();
        }

        public void Close()
        {
            // Clearing the settings lets a later Open on this client add the same queues again
            // without duplicate keys.
            queueSettings.Clear();
            requests = null;
            queueRequests = null;
            // Disposing the handlers removes every subscriber, including those added through this
            // class's events.
            connectionEventHandler.Dispose();
            callEventHandler.Dispose();
            queueEventHandler.Dispose();
            // The proxy is disconnected and released only if it reports a live connection;
            // otherwise the field keeps its value.
            if (proxy != null && proxy.getConnectionState())
            {
                proxy.disconnect();
                proxy = null;
            }
        }

        private void FetchQueues()
        {
            for (var qss = queueRequests.getQueueSettings().iterator(); qss.hasNext(); )
            {
                QueueSetting qs = (QueueSetting) qss.next();
                // IDictionary.Add throws ArgumentException on a duplicate account id, so this
                // needs the dictionary to be empty, as after construction or Close.
                queueSettings.Add(qs.getAccountId(), qs);
            }
        }

        public void placeCallWithPhone(string number, string phone, string callId)
        {
            // A null call id is sent as an empty string.
            if (callId == null)
            {
                callId = "";
            }
            var callInfo = requests.placeCallWithPhone(number, phone, callId);
            // A null or empty result counts as a failed call and is raised as
            // StarfaceConnectionException naming the number.
            if (callInfo == null || callInfo.Equals(""))
            {
                throw new StarfaceConnectionException(
                    string.Format("Initiating call to {0} failed", number));
            }
        }

        public void dropCall(string callId)
        {
            // Like placeCallWithPhone, this needs Open to have run; Close sets requests to null.
            requests.hangupCall(callId);
        }
    }
}
