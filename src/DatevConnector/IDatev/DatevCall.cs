/*
 * DatevCall is a mutable call record that the suite reads through IDatevCtiData, with equality
 * based on the value of every field. DatevController builds one per call update and compares it
 * with Equals against the last one sent, so identical updates are skipped. It also builds one from
 * each incoming dial request. Because that repeat check relies on field-by-field equality, Equals
 * and GetHashCode must cover every property.
 */
using Datev.Cti.Buddylib;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DatevConnector.IDatev
{
    /// <summary>
    /// Call record handed to the suite over COM, built from the phone system's Call.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatevCall : IDatevCtiData
    {
        /// <summary>
        /// SendCallInfo fills this with the contact's institutionId when the contact comes from
        /// Datev, with the contact's Id as text otherwise, and with null when there is no contact.
        /// </summary>
        public string AdressatenId { get; set; }
        public string Adressatenname { get; set; }
        public DateTime Begin { get; set; }
        public string CallID { get; set; }
        public ENUM_CALLSTATE CallState { get; set; }
        public string CalledNumber { get; set; }
        public string DataSource { get; set; }
        public ENUM_DIRECTION Direction { get; set; }
        /// <summary>
        /// Left unset, Begin and End hold DateTime.MinValue, which is part of the hash and of
        /// equality like any other value.
        /// </summary>
        public DateTime End { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// SendCallInfo always passes null here.
        /// </summary>
        public string SyncID { get; set; }

        /// <summary>
        /// Leaves every string null, so this instance serves as the controller's initial last-sent
        /// call and as a blank record for dial requests.
        /// </summary>
        public DatevCall() { }

        /// <summary>
        /// Dial uses this only when the request carries a CallID, then copies CalledNumber and
        /// AdressatenId onto the result.
        /// </summary>
        public DatevCall(string callid)
        {
            CallID = callid;
        }

        public DatevCall(string adressatenId, string adressatenname, DateTime begin, string callID, ENUM_CALLSTATE callState,
            string calledNumber, string dataSource, ENUM_DIRECTION direction, DateTime end, string note, string syncID)
        {
            AdressatenId = adressatenId;
            Adressatenname = adressatenname;
            Begin = begin;
            CallID = callID;
            CallState = callState;
            CalledNumber = calledNumber;
            DataSource = dataSource;
            Direction = direction;
            End = end;
            Note = note;
            SyncID = syncID;
        }

        /// <summary>
        /// Sums the hash of every field, treating null strings as 0; the sum may wrap around
        /// without error in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            // Addition ignores order, so two calls whose AdressatenId and Adressatenname values
            // are swapped, such as "a"/"b" versus "b"/"a", get the same hash; Equals still tells
            // them apart.
            hash += AdressatenId != null ? AdressatenId.GetHashCode() : 0;
            hash += Adressatenname != null ? Adressatenname.GetHashCode() : 0;
            hash += Begin.GetHashCode();
            hash += CallID != null ? CallID.GetHashCode() : 0;
            hash += CallState.GetHashCode();
            hash += CalledNumber != null ? CalledNumber.GetHashCode() : 0;
            hash += DataSource != null ? DataSource.GetHashCode() : 0;
            hash += Direction.GetHashCode();
            hash += End.GetHashCode();
            hash += Note != null ? Note.GetHashCode() : 0;
            hash += SyncID != null ? SyncID.GetHashCode() : 0;

            return hash;
        }

        /// <summary>
        /// Equal when type and every field match; the hash only rules out calls early.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == this)
            {
                return true;
            }

            // Exact runtime type must match, so a subclass instance never equals a DatevCall.
            if (!obj.GetType().Equals(GetType()))
            {
                return false;
            }

            // Equal fields always give equal sums, so this check can reject a call but never
            // wrongly accepts one.
            if (GetHashCode() != obj.GetHashCode())
            {
                return false;
            }

            DatevCall other = (DatevCall)obj;
            // String == compares by value and treats two nulls as equal. DateTime == compares only
            // ticks, so values that differ only in Kind count as equal.
            return AdressatenId == other.AdressatenId && Adressatenname == other.Adressatenname && Begin == other.Begin &&
                CallID == other.CallID && CallState == other.CallState && CalledNumber == other.CalledNumber &&
                DataSource == other.DataSource && Direction == other.Direction && End == other.End &&
                Note == other.Note && SyncID == other.SyncID;
        }

        /// <summary>
        /// Used for logging; null fields append nothing.
        /// </summary>
        public override string ToString()
        {
            // Dates and enums are appended via their own ToString; an enum prints its member name.
            StringBuilder sb = new StringBuilder();
            sb.Append("DatevCall(");
            sb.Append(" AdressatenId:");
            sb.Append(AdressatenId);
            sb.Append(" Adressatenname:");
            sb.Append(Adressatenname);
            sb.Append(" Begin:");
            sb.Append(Begin);
            sb.Append(" CallID:");
            sb.Append(CallID);
            sb.Append(" CallState:");
            sb.Append(CallState);
            sb.Append(" CalledNumber:");
            sb.Append(CalledNumber);
            sb.Append(" DataSource:");
            sb.Append(DataSource);
            sb.Append(" Direction:");
            sb.Append(Direction);
            sb.Append(" End:");
            sb.Append(End);
            sb.Append(" Note:");
            sb.Append(Note);
            sb.Append(" SyncID:");
            sb.Append(SyncID);
            sb.Append(")");
            return sb.ToString();
        }
    }
}
