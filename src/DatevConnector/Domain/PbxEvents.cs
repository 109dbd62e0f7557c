using System;

namespace DatevConnector.Domain {
    /// <summary>
    /// Carries the phone-system connection state; State is true when connected, and is settable, so
    /// a handler can change it after construction.
    /// </summary>
    public class ConnectionEventArgs : EventArgs {
        public bool State { get; set; }
        public ConnectionEventArgs(bool state) {
            State = state;
        }
    }

    /// <summary>
    /// Delegate method for events sent by the PBX controller.
    /// </summary>
    public delegate void PbxCallEventHandler(Object sender, CallEvent e);

    /// <summary>
    /// Raised when a call's ID changes.
    /// </summary>
    public delegate void PbxCallIdChangedEventHandler(Object sender, CallIdChangedEvent e);

    public delegate void PbxConnectionStateHandler(Object sender, ConnectionEventArgs e);
}
