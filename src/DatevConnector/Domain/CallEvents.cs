using System;

namespace DatevConnector.Domain
{
    /// <summary>
    /// One state change of a call as the phone system reports it; State is the UCI state name
    /// (RINGING, OUTGOING, RINGBACK, CONNECTED, HANGUP, ...).
    /// </summary>
    public class CallEvent
    {
        public string Id { get; private set; }
        public string State { get; private set; }
        public DateTime Timestamp { get; private set; }
        public string CalledNumber { get; private set; }
        public string CalledName { get; private set; }
        public string CallerNumber { get; private set; }
        public string CallerName { get; private set; }

        public CallEvent(string id, string state, DateTime timestamp, string calledNumber, string calledName,
            string callerNumber, string callerName)
        {
            Id = id;
            State = state;
            Timestamp = timestamp;
            CalledNumber = calledNumber;
            CalledName = calledName;
            CallerNumber = callerNumber;
            CallerName = callerName;
        }
    }

    /// <summary>
    /// A call that reached a queue; the queue stands as the called party. Its time is the later of
    /// the arrival in the queue and the connection to an agent.
    /// </summary>
    public class QueueCallEvent : CallEvent
    {
        public DateTime IncomingTime { get; private set; }
        public DateTime ConnectedTime { get; private set; }
        public string QueueName { get; private set; }
        public int QueueAccountId { get; private set; }

        public QueueCallEvent(string id, string state, DateTime incomingTime, DateTime connectedTime, string queueName,
            string callerNumber, string callerName, int queueAccountId)
            : base(id, state, connectedTime > incomingTime ? connectedTime : incomingTime, queueAccountId.ToString(),
                queueName, callerNumber, callerName)
        {
            IncomingTime = incomingTime;
            ConnectedTime = connectedTime;
            QueueName = queueName;
            QueueAccountId = queueAccountId;
        }
    }

    /// <summary>
    /// The phone system gave a call a new id, as on a transfer.
    /// </summary>
    public class CallIdChangedEvent
    {
        public string OldId { get; private set; }
        public string NewId { get; private set; }

        public CallIdChangedEvent(string oldId, string newId)
        {
            OldId = oldId;
            NewId = newId;
        }
    }
}
