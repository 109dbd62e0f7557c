// Part of the stand-in for STARFACE's UCI client library (not available here): the listener
// interfaces for the events a subscription delivers.
using de.starface.integration.uci.java.v30.types;

namespace de.starface.integration.uci.java.v30.messages.events
{
    public interface UciCallEvents
    {
        void callChangesIdEvent(CallIdChanges cic);
        void newMessageWaitingIndicationEvent(MessageWaitingIndicationInfo mwii);
        void receiveCallState(Call c);
    }

    public interface UciQueueEvents
    {
        void queueCallChangedIdEvent(string oldId, string newId);
        void queueCallEvent(UciQueueCall uqc);
        void queueAgentChangedEvent(global::java.lang.Integer i);
        void queueAgentStateChanged(QueueAgentState qas);
        void queueGroupChangedEvent(bool b, global::java.lang.Integer i);
        void queueSettingChanged(global::java.lang.Integer i);
        void queueSettingsChanged(global::java.util.List l);
    }
}

namespace de.starface.integration.uci.v30.client
{
    public interface UciConnectionEvents
    {
        void receiveConnectionError(UcpConnectionFailedException ucfe);
        void receiveConnectionState(bool connected);
    }
}
