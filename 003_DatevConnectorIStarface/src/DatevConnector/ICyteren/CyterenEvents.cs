using System;
using DatevConnector.Domain;

namespace DatevConnector.ICyteren {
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
    /// Delegate method for events send by the cyteren controller.
    /// </summary>
    public delegate void CyterenCallEventHandler(Object sender, CallEvent e);

    /// <summary>
    /// Raised when a call's ID changes.
    /// </summary>
    public delegate void CyterenCallIdChangedEventHandler(Object sender, CallIdChangedEvent e);

    public delegate void CyterenConnectionStateHandler(Object sender, ConnectionEventArgs e);
}
