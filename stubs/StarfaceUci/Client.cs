// Stand-in for STARFACE's UCI client library (not available here). It connects over TCP to the
// host and port it is given and speaks a line protocol of its own with the STARFACE stand-in
// (stubs/StarfaceServer), fields separated by '|':
//   client: LOGIN|login|secret|resource        server: OK or REFUSED
//   client: REQ|n|method|arg...                 server: RES|n|value
//   server: EVENT|call|state|id|callerNumber|callerName|calledNumber|calledName|groupId|peers|time
//   server: EVENT|callid|oldId|newId
//   server: EVENT|queuecall|state|callId|queueAccountId|callerNumber|callerName|incoming|connected
//   server: EVENT|queuecallid|oldId|newId
// Times are milliseconds since 1970; a queue call's connected time is 0, handed on as null, while
// the caller waits. After a lost connection it reports false and, with autoReconnect, logs in
// again every second until it can report true.
using de.starface.integration.uci.java.v30.messages.events;
using de.starface.integration.uci.java.v30.messages.requests;
using de.starface.integration.uci.java.v30.types;
using de.starface.integration.uci.java.v30.values;
using de.starface.integration.uci.v30.client.transport;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace de.starface.integration.uci.v30.client.transport
{
    public interface UcpTransportFactory
    {
        string Resource { get; }
        string Host { get; }
        int Port { get; }
        bool AutoReconnect { get; }
    }
}

namespace de.starface.integration.uci.v30.client.transport.xmpp
{
    public class XmppUcpTransportFactory : UcpTransportFactory
    {
        public string Resource { get; private set; }
        public string Host { get; private set; }
        public int Port { get; private set; }
        public bool AutoReconnect { get; private set; }

        public XmppUcpTransportFactory(string resource, string host, int port, bool autoReconnect)
        {
            Resource = resource;
            Host = host;
            Port = port;
            AutoReconnect = autoReconnect;
        }
    }
}

namespace de.starface.integration.uci.java.v30.messages.requests
{
    public class UciCallRequests
    {
        private readonly de.starface.integration.uci.v30.client.UciProxy proxy;

        internal UciCallRequests(de.starface.integration.uci.v30.client.UciProxy proxy)
        {
            this.proxy = proxy;
        }

        /// <summary>
        /// Returns the id of the call placed.
        /// </summary>
        public string placeCallWithPhone(string number, string phone, string callId)
        {
            return proxy.Request("placeCallWithPhone", number, phone, callId);
        }

        public void hangupCall(string callId)
        {
            proxy.Request("hangupCall", callId);
        }
    }

    public class UciQueueRequests
    {
        private readonly de.starface.integration.uci.v30.client.UciProxy proxy;

        internal UciQueueRequests(de.starface.integration.uci.v30.client.UciProxy proxy)
        {
            this.proxy = proxy;
        }

        /// <summary>
        /// A list of QueueSetting; the server answers "id=name,id=name".
        /// </summary>
        public global::java.util.List getQueueSettings()
        {
            string answer = proxy.Request("getQueueSettings");
            return new global::java.util.List(answer.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(q => q.Split(new[] { '=' }, 2))
                .Select(q => (object)new QueueSetting(int.Parse(q[0]), q.Length > 1 ? q[1] : string.Empty)));
        }
    }
}

namespace de.starface.integration.uci.v30.client
{
    public class UcpConnectionFailedException : Exception
    {
        public UcpConnectionFailedException(string message) : base(message) { }
    }

    public class UciProxyFactory
    {
        private readonly UcpTransportFactory transport;

        private UciProxyFactory(UcpTransportFactory transport)
        {
            this.transport = transport;
        }

        public static UciProxyFactory createWithTransportFactory(UcpTransportFactory transport)
        {
            return new UciProxyFactory(transport);
        }

        public UciProxy createUciProxy(string login, string secret)
        {
            return new UciProxy(transport, login, secret);
        }
    }

    public class UciProxy
    {
        private const int RequestTimeoutMs = 10000;
        private const int ReconnectDelayMs = 1000;

        private readonly UcpTransportFactory transport;
        private readonly string login, secret;
        private readonly List<UciConnectionEvents> connectionListeners = new List<UciConnectionEvents>();
        private readonly List<KeyValuePair<Type, object>> eventListeners = new List<KeyValuePair<Type, object>>();
        private readonly ConcurrentDictionary<int, BlockingCollection<string>> pending = new ConcurrentDictionary<int, BlockingCollection<string>>();
        private readonly BlockingCollection<string[]> events = new BlockingCollection<string[]>();
        private readonly object writeLock = new object();
        private TcpClient client;
        private StreamWriter writer;
        private int lastRequest;
        private volatile bool connected, closing;

        internal UciProxy(UcpTransportFactory transport, string login, string secret)
        {
            this.transport = transport;
            this.login = login;
            this.secret = secret;
        }

        public void addConnectionEventListener(UciConnectionEvents listener)
        {
            lock (connectionListeners)
                connectionListeners.Add(listener);
        }

        /// <summary>
        /// Delivers the events of the given listener type (UciCallEvents, UciQueueEvents) to it, on
        /// a thread of its own.
        /// </summary>
        public void subscribeEventsAsync(object listener, Type eventsType)
        {
            lock (eventListeners)
                eventListeners.Add(new KeyValuePair<Type, object>(eventsType, listener));
        }

        public object getRequests(Type requestsType)
        {
            if (requestsType == typeof(UciCallRequests))
                return new UciCallRequests(this);
            if (requestsType == typeof(UciQueueRequests))
                return new UciQueueRequests(this);
            throw new ArgumentException("Unknown requests type " + requestsType);
        }

        public bool getConnectionState()
        {
            return connected;
        }

        /// <summary>
        /// Throws UcpConnectionFailedException when the server can't be reached or refuses the
        /// login.
        /// </summary>
        public void connect()
        {
            closing = false;
            StreamReader reader = Login();
            Start(() => Dispatch(), "UciEvents");
            Start(() => Read(reader), "UciReader");
            SetConnected(true);
        }

        public void disconnect()
        {
            closing = true;
            connected = false;
            client?.Close();
            events.Add(null);
        }

        internal string Request(string method, params string[] args)
        {
            if (!connected)
                throw new UcpConnectionFailedException("Not connected");
            int id = Interlocked.Increment(ref lastRequest);
            var answer = new BlockingCollection<string>();
            pending[id] = answer;
            try
            {
                Send(string.Join("|", new[] { "REQ", id.ToString(), method }.Concat(args.Select(a => a ?? string.Empty))));
                string value;
                if (!answer.TryTake(out value, RequestTimeoutMs) || value == null)
                    throw new UcpConnectionFailedException(method + " got no answer");
                return value;
            }
            finally
            {
                pending.TryRemove(id, out answer);
            }
        }

        private StreamReader Login()
        {
            try
            {
                var tcp = new TcpClient(transport.Host, transport.Port);
                var stream = tcp.GetStream();
                var reader = new StreamReader(stream);
                client = tcp;
                writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                Send(string.Join("|", "LOGIN", login, secret, transport.Resource));
                if (reader.ReadLine() != "OK")
                {
                    tcp.Close();
                    throw new UcpConnectionFailedException("Login refused");
                }
                return reader;
            }
            catch (Exception e) when (e is SocketException || e is IOException)
            {
                throw new UcpConnectionFailedException(e.Message);
            }
        }

        private void Send(string line)
        {
            lock (writeLock)
                writer.WriteLine(line);
        }

        private void Read(StreamReader reader)
        {
            while (true)
            {
                string line;
                try
                {
                    line = reader.ReadLine();
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    line = null;
                }
                if (line == null)
                {
                    if (closing)
                        return;
                    reader = Reconnect();
                    if (reader == null)
                        return;
                    continue;
                }
                string[] fields = line.Split('|');
                BlockingCollection<string> answer;
                if (fields[0] == "RES" && fields.Length > 2 && pending.TryGetValue(int.Parse(fields[1]), out answer))
                    answer.Add(fields[2]);
                else if (fields[0] == "EVENT" && fields.Length > 1)
                    events.Add(fields);
            }
        }

        /// <summary>
        /// Reports the loss, then logs in again until it succeeds (or the proxy is closed).
        /// </summary>
        private StreamReader Reconnect()
        {
            SetConnected(false);
            foreach (var answer in pending.Values)
                answer.Add(null);
            while (transport.AutoReconnect && !closing)
            {
                Thread.Sleep(ReconnectDelayMs);
                try
                {
                    StreamReader reader = Login();
                    SetConnected(true);
                    return reader;
                }
                catch (UcpConnectionFailedException)
                {
                }
            }
            return null;
        }

        private void SetConnected(bool state)
        {
            connected = state;
            UciConnectionEvents[] listeners;
            lock (connectionListeners)
                listeners = connectionListeners.ToArray();
            foreach (var listener in listeners)
                listener.receiveConnectionState(state);
        }

        private void Dispatch()
        {
            foreach (string[] e in events.GetConsumingEnumerable())
            {
                if (e == null)
                    return;
                KeyValuePair<Type, object>[] listeners;
                lock (eventListeners)
                    listeners = eventListeners.ToArray();
                foreach (var listener in listeners)
                    Deliver(e, listener.Key == typeof(UciCallEvents) ? listener.Value as UciCallEvents : null,
                        listener.Key == typeof(UciQueueEvents) ? listener.Value as UciQueueEvents : null);
            }
        }

        private static void Deliver(string[] e, UciCallEvents callEvents, UciQueueEvents queueEvents)
        {
            switch (e[1])
            {
                case "call":
                    callEvents?.receiveCallState(new Call(e[3], CallState.valueOf(e[2]), e[4], e[5], e[6], e[7], e[8],
                        new global::java.util.List(e[9].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)), Time(e[10])));
                    break;
                case "callid":
                    callEvents?.callChangesIdEvent(new CallIdChanges(e[2], e[3]));
                    break;
                case "queuecall":
                    queueEvents?.queueCallEvent(new UciQueueCall(e[3], CallState.valueOf(e[2]),
                        new global::java.lang.Integer(int.Parse(e[4])), e[5], e[6], Time(e[7]), e[8] == "0" ? null : Time(e[8])));
                    break;
                case "queuecallid":
                    queueEvents?.queueCallChangedIdEvent(e[2], e[3]);
                    break;
            }
        }

        private static global::java.util.Date Time(string ms)
        {
            return new global::java.util.Date(long.Parse(ms));
        }

        private static void Start(ThreadStart body, string name)
        {
            new Thread(body) { IsBackground = true, Name = name }.Start();
        }
    }
}
