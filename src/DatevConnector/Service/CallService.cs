/*
 * Looks each event up by id in the shared CallRepository. When Find gives null, Create picks the
 * direction from the first state, takes the other party's number and name, and collects candidate
 * contacts, and the new call is stored. A known call is changed in place and the same object is
 * returned: CONNECTED makes it active and successful, and HANGUP finishes it with the event's time
 * as its end.
 */
using DatevConnector.Domain;
using DatevConnector.IDatev;
using System;

namespace DatevConnector.Service
{
    /// <summary>
    /// Turns the phone system's call events into calls: the first event creates the call, later
    /// ones move it through its states.
    /// </summary>
    public class CallService
    {
        /// <summary>
        /// When set, a CONNECTED event on a call flagged WasTransferred moves Start to that event's
        /// time and clears the flag, so later CONNECTED events leave Start alone until the flag is
        /// set again.
        /// </summary>
        private readonly bool resetCallTimeOnTransfer;

        public CallService(bool resetCallTimeOnTransfer)
        {
            this.resetCallTimeOnTransfer = resetCallTimeOnTransfer;
        }

        /// <summary>
        /// Throws InvalidOperationException, changing nothing, for a state it does not know or a
        /// first event that does not start a call.
        /// </summary>
        public Call UpdateOrInsert(CallEvent e)
        {
            Call call = CallRepository.Instance.Find(e.Id);
            if (call == null)
            {
                call = Create(e);
                CallRepository.Instance.Add(call);
                return call;
            }
            switch (e.State)
            {
                // On a known call these states change nothing; they matter only as first events,
                // where Create reads the direction from them.
                case "RINGING":
                case "OUTGOING":
                case "RINGBACK":
                    break;
                case "CONNECTED":
                    if (resetCallTimeOnTransfer && call.WasTransferred)
                    {
                        call.Start = e.Timestamp;
                        call.WasTransferred = false;
                    }
                    call.State = CallState.Active;
                    call.Success = true;
                    break;
                case "HANGUP":
                    // Success is left untouched, so a call hung up before any CONNECTED keeps
                    // whatever Success it had.
                    call.State = CallState.Finished;
                    call.End = e.Timestamp;
                    break;
                default:
                    throw new InvalidOperationException("Unknown call state " + e.State);
            }
            return call;
        }

        private static Call Create(CallEvent e)
        {
            CallDirection direction;
            switch (e.State)
            {
                case "RINGING":
                    direction = CallDirection.Incoming;
                    break;
                case "OUTGOING":
                case "RINGBACK":
                    direction = CallDirection.Outgoing;
                    break;
                default:
                    throw new InvalidOperationException("A call cannot start with state " + e.State);
            }
            // Incoming calls take the caller's number and name, outgoing ones the called party's.
            bool incoming = direction == CallDirection.Incoming;
            Call call = new Call
            {
                Id = e.Id,
                Direction = direction,
                State = CallState.Offered,
                Start = e.Timestamp,
                Number = new PhoneNumber(incoming ? e.CallerNumber : e.CalledNumber)
            };
            // DATEV matches come first in PossibleContacts; the phone system's own name is added
            // last, and only when it is not empty.
            call.PossibleContacts.AddRange(StammdatenService.FindContacts(call.Number));
            string name = incoming ? e.CallerName : e.CalledName;
            if (!string.IsNullOrEmpty(name))
            {
                call.PossibleContacts.Add(new Contact { Name = name, Source = CallDataSource.Starface });
            }
            return call;
        }
    }
}
