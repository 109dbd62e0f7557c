/*
 * Carries the call id and number from a dial or drop request to its handlers; for a drop, the
 * number is null.
 */
using System;

namespace DatevConnector.IDatev
{
    public class DatevDialEventArgs : EventArgs
    {
        public string CallID { get; set; }
        public string CalledNumber { get; set; }

        public DatevDialEventArgs(string callid, string calledNumber)
        {
            CallID = callid;
            CalledNumber = calledNumber;
        }

    }
}
