using DatevConnector.Domain;
using System;
using System.Collections.Generic;

namespace DatevConnector.IDatev
{
    /// <summary>
    /// A call as the connector tracks it, from its first event to its hang-up.
    /// </summary>
    public class Call
    {
        public string Id { get; set; }
        public CallDirection Direction { get; set; }
        public CallState State { get; set; }
        public PhoneNumber Number { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool Success { get; set; }
        public string Note { get; set; }
        public Contact Contact { get; set; }
        public List<Contact> PossibleContacts { get; set; } = new List<Contact>();
        public bool IsTransmitted { get; set; }
        public bool WasShownToUser { get; set; }
        /// <summary>
        /// Set when the call's id changed (a transfer).
        /// </summary>
        public bool WasTransferred { get; set; }

        public bool IsInternal
        {
            get { return Number.IsInternal; }
        }

        /// <summary>
        /// True until the call is first transmitted, so DATEV gets NewCall before CallStateChanged.
        /// </summary>
        public bool FirstAppearance
        {
            get { return !IsTransmitted; }
        }
    }
}
