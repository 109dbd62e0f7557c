// Part of the stand-in for STARFACE's UCI client library (not available here): the values and
// types that its events and requests carry.
using java.util;

namespace de.starface.integration.uci.java.v30.values
{
    public class CallState
    {
        public static readonly CallState RINGING = new CallState("RINGING");
        public static readonly CallState RINGBACK = new CallState("RINGBACK");
        public static readonly CallState OUTGOING = new CallState("OUTGOING");
        public static readonly CallState CONNECTED = new CallState("CONNECTED");
        public static readonly CallState CONSULT = new CallState("CONSULT");
        public static readonly CallState HANGUP = new CallState("HANGUP");
        private static readonly CallState[] values = { RINGING, RINGBACK, OUTGOING, CONNECTED, CONSULT, HANGUP };

        private readonly string name;

        private CallState(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The state of that name, or null.
        /// </summary>
        public static CallState valueOf(string name)
        {
            return System.Array.Find(values, v => v.name == name);
        }

        public bool equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public string toString()
        {
            return name;
        }
    }
}

namespace de.starface.integration.uci.java.v30.types
{
    using de.starface.integration.uci.java.v30.values;

    public class Call
    {
        private readonly string id, callerNumber, callerName, calledNumber, calledName, groupId;
        private readonly CallState state;
        private readonly List peerNames;
        private readonly Date timestamp;

        public Call(string id, CallState state, string callerNumber, string callerName, string calledNumber,
            string calledName, string groupId, List peerNames, Date timestamp)
        {
            this.id = id;
            this.state = state;
            this.callerNumber = callerNumber;
            this.callerName = callerName;
            this.calledNumber = calledNumber;
            this.calledName = calledName;
            this.groupId = groupId;
            this.peerNames = peerNames;
            this.timestamp = timestamp;
        }

        public string getId() { return id; }
        public CallState getState() { return state; }
        public string getCallerNumber() { return callerNumber; }
        public string getCallerName() { return callerName; }
        public string getCalledNumber() { return calledNumber; }
        public string getCalledName() { return calledName; }
        public string getGroupId() { return groupId; }
        public List getPeerNames() { return peerNames; }
        public Date getTimestamp() { return timestamp; }

        public override string ToString()
        {
            return string.Format("Call({0} {1} {2} -> {3})", id, state.toString(), callerNumber, calledNumber);
        }
    }

    public class CallIdChanges
    {
        private readonly string oldId, newId;

        public CallIdChanges(string oldId, string newId)
        {
            this.oldId = oldId;
            this.newId = newId;
        }

        public string getOldId() { return oldId; }
        public string getNewId() { return newId; }
    }

    public class QueueSetting
    {
        private readonly int accountId;
        private readonly string name;

        public QueueSetting(int accountId, string name)
        {
            this.accountId = accountId;
            this.name = name;
        }

        public int getAccountId() { return accountId; }
        public string getName() { return name; }
    }

    public class UciQueueCall
    {
        private readonly string callId, callerNumber, callerName;
        private readonly CallState state;
        private readonly global::java.lang.Integer queueAccountId;
        private readonly Date incomingTime, connectedTime;

        public UciQueueCall(string callId, CallState state, global::java.lang.Integer queueAccountId, string callerNumber,
            string callerName, Date incomingTime, Date connectedTime)
        {
            this.callId = callId;
            this.state = state;
            this.queueAccountId = queueAccountId;
            this.callerNumber = callerNumber;
            this.callerName = callerName;
            this.incomingTime = incomingTime;
            this.connectedTime = connectedTime;
        }

        public string getCallId() { return callId; }
        public CallState getState() { return state; }
        public global::java.lang.Integer getQueueAccountId() { return queueAccountId; }
        public string getCallerNumber() { return callerNumber; }
        public string getCallerName() { return callerName; }
        public Date getIncommingTime() { return incomingTime; }
        public Date getConnectedTime() { return connectedTime; }
    }

    /// <summary>
    /// Voicemail and agent notices; the stand-in's server sends neither.
    /// </summary>
    public class MessageWaitingIndicationInfo { }

    public class QueueAgentState { }
}
