/*
 * Turns queue call events from the UCI client into QueueCallEvent objects and raises them through
 * the same CallEvent delegate type as ordinary calls, while id changes are forwarded unchanged.
 * The queue name is looked up in the shared queue settings dictionary, keyed by the queue account
 * id. The other queue notifications are accepted and ignored.
 */
using System.Collections.Generic;
using de.starface.integration.uci.java.v30.messages.events;
using de.starface.integration.uci.java.v30.types;
using DatevConnector.Domain;
using System;


namespace DatevConnector.IStarface.Handler
{
    class UciQueueEventHandler : UciQueueEvents, IDisposable
    {

        public event CallEventHandler CallEvent;
        public event CallIdChangedEventHandler CallIdChangedEvent;

        IDictionary<int, QueueSetting> queueSettings;

        public UciQueueEventHandler(IDictionary<int, QueueSetting> queueSettings)
        {
            this.queueSettings = queueSettings;
        }

        public void queueCallChangedIdEvent(string oldId, string newId)
        {
            // No filtering or logging here; every id change is forwarded whenever someone listens.
            if (CallIdChangedEvent == null)
            {
                return;
            }
            CallIdChangedEvent(this, new StarfaceCallIdChangedEventArgs(new CallIdChangedEvent(
                oldId, newId)));
        }

        public void queueCallEvent(UciQueueCall uqc)
        {
            if (CallEvent == null)
            {
                return;
            }
            // Fallback name used when the account id is not a key in the settings; an id that
            // fails to parse is looked up as 0.
            var queueName = "iQueue";
            QueueSetting queueSetting;
            var queueId = uqc.getQueueAccountId().toString();
            var queueIdInt = 0;
            Int32.TryParse(queueId, out queueIdInt);
            if (queueSettings.TryGetValue(queueIdInt, out queueSetting))
            {
                queueName = queueSetting.getName();
            }
            var incomingTime = uqc.getIncommingTime();
            var connectedTime = uqc.getConnectedTime();
            var epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);            
            // Same local-time shift as call events; a caller still waiting in the queue has no
            // connected time yet, so the incoming time counts.
            var incomingDateTime = epochStart.AddMilliseconds(incomingTime.getTime() - incomingTime.getTimezoneOffset() * 60 * 1000);
            // A null connected time becomes DateTime.MinValue, since the DateTime here cannot be
            // null.
            var connectedDateTime = connectedTime == null ? System.DateTime.MinValue : epochStart.AddMilliseconds(connectedTime.getTime() - connectedTime.getTimezoneOffset() * 60 * 1000);
            // The caller number is passed without dial prefix filtering, unlike ordinary call
            // events, and the account id is passed as an int.
            var e = new QueueCallEvent(uqc.getCallId(), uqc.getState().toString(), incomingDateTime, connectedDateTime,
                queueName, uqc.getCallerNumber(), uqc.getCallerName(), uqc.getQueueAccountId().intValue());
            CallEvent(this, new StarfaceCallEventArgs(e));
        }

        public void queueAgentChangedEvent(java.lang.Integer i)
        {
            //unused
        }

        public void queueAgentStateChanged(QueueAgentState qas)
        {
            //unused
        }

        public void queueGroupChangedEvent(bool b, java.lang.Integer i)
        {
            //unused
        }

        public void queueSettingChanged(java.lang.Integer i)
        {
            //unused
        }

        public void queueSettingsChanged(java.util.List l)
        {
            //unused
        }

        public void Dispose()
        {
            CallEvent = null;
            CallIdChangedEvent = null;
        }
    }

}
