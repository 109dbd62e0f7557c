/*
 * Receives call state and call id change events from the STARFACE UCI client, drops the ones that
 * should not reach subscribers, and turns the rest into domain CallEvent objects raised through
 * CallEvent. receiveCallState runs each event through hasToBeFiltered, and some of its checks
 * update a small state machine kept in the lastState setter and three flags. Later checks read
 * those flags, so the order of the checks matters. The queue settings dictionary is shared with
 * the queue handler and the client, which fills it.
 */
using java.util;
using de.starface.integration.uci.java.v30.messages.events;
using de.starface.integration.uci.java.v30.types;
using DatevConnector.Domain;
using System;
using System.Collections.Generic;
using NLog;


namespace DatevConnector.IStarface.Handler
{
    class UciCallEventHandler : UciCallEvents, IDisposable
    {
        public event CallEventHandler CallEvent;
        public event CallIdChangedEventHandler CallIdChangedEvent;
        private Logger log;
        IDictionary<int, QueueSetting> queueSettings;
        private string dialPrefix;
        /// <summary>
        /// Cleared by a HANGUP that follows a HANGUP and set again by RINGING, RINGBACK or CONSULT;
        /// isTooEarlyHangup reads it.
        /// </summary>
        private bool IsFirstHangupEvent;
        /// <summary>
        /// Set when CONNECTED follows CONNECTED and cleared by RINGING, RINGBACK or CONSULT, so it
        /// marks a second connect in a row.
        /// </summary>
        private bool IsRepeatedConnectEvent;
        /// <summary>
        /// Set by CONSULT and cleared only by RINGING or RINGBACK, so it outlives the connects and
        /// hangups that follow a consultation.
        /// </summary>
        private bool WasConsultationThisCall;

        /// <summary>
        /// These flags are single fields, not kept per call id, so events of different calls all
        /// update the same state.
        /// </summary>
        private de.starface.integration.uci.java.v30.values.CallState _lastState;
        private de.starface.integration.uci.java.v30.values.CallState lastState
        {
            get
            {
                return _lastState;
            }
            set
            {
                // Both helpers compare the new state with the old _lastState, so they must run
                // before it is overwritten.
                setFirstHangupEvent(value, _lastState);
                setRepeatedConnectEvent(value, _lastState);
                setConsultationThisCall(value);
                this._lastState = value;
            }
        }

        public UciCallEventHandler(IDictionary<int, QueueSetting> queueSettings, string dialPrefix)
        {
            log = LogManager.GetLogger("UciCallEventHandler");
            this.queueSettings = queueSettings;
            this.dialPrefix = dialPrefix;
            this.IsFirstHangupEvent = true;
            this.IsRepeatedConnectEvent = false;
            this.WasConsultationThisCall = false;
            // Starting from HANGUP means a HANGUP arriving before any ringing already counts as a
            // repeated hangup and clears IsFirstHangupEvent.
            this._lastState = de.starface.integration.uci.java.v30.values.CallState.HANGUP;
        }

        public void callChangesIdEvent(CallIdChanges cic)
        {
            log.Trace("CallIdChanged from " + cic.getOldId() + " to " + cic.getNewId());
            // The trace line is written for every id change, the debug line only when someone
            // listens.
            if (CallIdChangedEvent == null)
            {
                return;
            }
            log.Debug("CallIdChanged from " + cic.getOldId() + " to " + cic.getNewId());
            CallIdChangedEvent(this, new StarfaceCallIdChangedEventArgs(new CallIdChangedEvent(
                cic.getOldId(), cic.getNewId())));
        }

        public void newMessageWaitingIndicationEvent(MessageWaitingIndicationInfo mwii)
        {
        }

        public void receiveCallState(Call c)
        {
            // Returning before hasToBeFiltered means the state flags do not change while nothing
            // is subscribed.
            if (CallEvent == null)
            {
                return;
            }
            log.Trace(c);
            if (hasToBeFiltered(c))
            {
                return;
            }
            log.Debug(c);
            CallEvent(this, new StarfaceCallEventArgs(createCallEvent(c)));
        }

        private bool hasToBeFiltered(Call c)
        {
            if (isIncompleteOutgoingEvent(c))
            {
                return true;
            }
            if (isFmcCall(c))
            {
                return true;
            }
            if (isQueueCall(c))
            {
                return true;
            }
            // Only events that passed the three checks above get here, and this check stores their
            // state in lastState; it must run before isFirstGroupConnectEvent, which reads the
            // flag this update sets.
            if (isFilteredBecauseOfUccClientTransfer(c))
            {
                return true;
            }
            if (isFirstGroupConnectEvent(c))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: a group call going RINGING then CONNECTED is dropped on its first CONNECTED,
        /// since RINGING cleared IsRepeatedConnectEvent; a second CONNECTED right after sets the
        /// flag and passes.
        /// </summary>
        private bool isFirstGroupConnectEvent(Call c)
        {
            return c.getState().equals(de.starface.integration.uci.java.v30.values.CallState.CONNECTED) &&
                    !string.IsNullOrEmpty(c.getGroupId()) &&
                    !IsRepeatedConnectEvent;
        }

        private bool isIncompleteOutgoingEvent(Call c)
        {
            // An OUTGOING event missing either number is dropped; events in other states pass
            // whatever their numbers.
            if (c.getState().equals(de.starface.integration.uci.java.v30.values.CallState.OUTGOING))
            {
                if (string.IsNullOrEmpty(c.getCallerNumber()))
                {
                    return true;
                }
                if (string.IsNullOrEmpty(c.getCalledNumber()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool isFilteredBecauseOfUccClientTransfer(Call c)
        {
            lastState = c.getState();
            if (hasConnectWrongCallerData(c))
            {
                return true;
            }
            if (isTooEarlyHangup(c))
            {
                return true;
            }
            return false;
        }

        private bool isTooEarlyHangup(Call c)
        {
            // Example: RINGING, CONSULT, HANGUP, HANGUP. CONSULT sets WasConsultationThisCall and
            // keeps IsFirstHangupEvent true, so the first HANGUP is dropped; the second follows a
            // HANGUP, clears the flag and passes.
            if (c.getState().equals(de.starface.integration.uci.java.v30.values.CallState.HANGUP) &&
                this.WasConsultationThisCall &&
                this.IsFirstHangupEvent
            )
            {
                return true;
            }
            return false;
        }

        private bool hasConnectWrongCallerData(Call c)
        {
            // After a consultation, a CONNECTED that repeats a CONNECTED is dropped, and every
            // CONSULT event is dropped whatever came before.
            if (c.getState().equals(de.starface.integration.uci.java.v30.values.CallState.CONNECTED) &&
                this.WasConsultationThisCall &&
                this.IsRepeatedConnectEvent
            )
            {
                return true;
            }
            if (c.getState().equals(de.starface.integration.uci.java.v30.values.CallState.CONSULT))
            {
                return true;
            }
            return false;
        }

        private bool isFmcCall(Call c)
        {
            List peerNames = c.getPeerNames();
            // Only a call with exactly one peer whose name starts with "FMC/" matches; no peers or
            // several peers never match.
            if (peerNames.size() == 1 && ((string)peerNames.get(0)).StartsWith("FMC/"))
            {
                return true;
            }
            return false;
        }

        private bool isQueueCall(Call c)
        {
            int groupId = 0;
            // An empty or non-numeric group id leaves 0, so such a call counts as a queue call
            // only if account id 0 is in the settings.
            Int32.TryParse(c.getGroupId(), out groupId);
            if (queueSettings.ContainsKey(groupId))
            {
                return true;
            }
            return false;
        }

        private void setFirstHangupEvent(
            de.starface.integration.uci.java.v30.values.CallState state, de.starface.integration.uci.java.v30.values.CallState lastState)
        {
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.HANGUP) &&
                lastState.equals(de.starface.integration.uci.java.v30.values.CallState.HANGUP)
            )
            {
                this.IsFirstHangupEvent = false;
            }
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGING) ||
                state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGBACK) ||
                state.equals(de.starface.integration.uci.java.v30.values.CallState.CONSULT)
            )
            {
                this.IsFirstHangupEvent = true;
            }
        }

        private void setRepeatedConnectEvent(
            de.starface.integration.uci.java.v30.values.CallState state, de.starface.integration.uci.java.v30.values.CallState lastState)
        {
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.CONNECTED) &&
                lastState.equals(de.starface.integration.uci.java.v30.values.CallState.CONNECTED)
            )
            {
                this.IsRepeatedConnectEvent = true;
            }
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGING) ||
                state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGBACK) ||
                state.equals(de.starface.integration.uci.java.v30.values.CallState.CONSULT)
            )
            {
                this.IsRepeatedConnectEvent = false;
            }
        }

        private void setConsultationThisCall(de.starface.integration.uci.java.v30.values.CallState state)
        {
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.CONSULT))
            {
                this.WasConsultationThisCall = true;
            }
            if (state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGING) ||
                state.equals(de.starface.integration.uci.java.v30.values.CallState.RINGBACK)
            )
            {
                this.WasConsultationThisCall = false;
            }
        }

        private CallEvent createCallEvent(Call c)
        {
            var startTime = c.getTimestamp();
            var epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // getTime is milliseconds since the epoch in UTC and getTimezoneOffset is UTC minus
            // local time in minutes; one hour east of UTC it returns -60, so 3,600,000 ms are
            // added and the DateTime, though of kind Utc, holds local wall-clock time.
            var startDateTime = epochStart.AddMilliseconds(startTime.getTime() - startTime.getTimezoneOffset() * 60 * 1000);
            // Both numbers go through filterDialPrefix; the names are passed unchanged.
            return new CallEvent(c.getId(), c.getState().toString(),
                startDateTime,
                filterDialPrefix(c.getCalledNumber()), c.getCalledName(),
                filterDialPrefix(c.getCallerNumber()), c.getCallerName());
        }

        /// <summary>
        /// With prefix "0", "0049301234" becomes "049301234": the prefix is cut, whatever its
        /// length.
        /// </summary>
        protected string filterDialPrefix(String number)
        {
            // Only the prefix followed by a double zero is cut: with prefix "0", "00049301234"
            // becomes "0049301234", while "030123456" stays as it is; an empty prefix or a short
            // or null number also returns the input.
            if (!string.IsNullOrWhiteSpace(dialPrefix)
                    && isExternal(number)
                    && number.StartsWith(dialPrefix + "00"))
            {
                return number.Substring(dialPrefix.Length);
            }
            return number;
        }

        /// <summary>
        /// Numbers longer than five characters are taken as external; a null (suppressed) number is
        /// not.
        /// </summary>
        private bool isExternal(String number)
        {
            // A five-character number gives false and a six-character one true; an empty string
            // counts as internal too.
            return number != null && number.Length > 5;
        }

        public void Dispose()
        {
            // Clearing the events drops every subscriber at once; later events then stop at the
            // null checks.
            CallEvent = null;
            CallIdChangedEvent = null;
        }
    }
}
