/*
 * Bridges the application's calls and an external COM program through static state.
 * OpenConnections registers a BuddyAdapter in the running object table, so the other side can call
 * Dial and Drop; both are forwarded to handlers added through AddDialHandler and AddDropHandler.
 * SendCallInfo maps a Call onto the COM enums, builds a DatevCall and pushes it to the object
 * registered under ClsIDDATEV. It skips data equal to the last delivered call. CloseConnections
 * revokes the registration using the cookie stored by OpenConnections.
 */
using Datev.Cti.Buddylib;
using DatevConnector.Domain;
using System;

namespace DatevConnector.IDatev
{
    public class DatevController
    {
        /// <summary>
        /// Holds the cookie returned by RegisterActiveObject, which CloseConnections passes back;
        /// it stays 0 until OpenConnections has registered.
        /// </summary>
        private static uint regIDAdapter = 0;
        /// <summary>
        /// Holds the last call data that was delivered. Each new DatevCall is compared with it
        /// through Equals, so an identical repeat is not sent again.
        /// </summary>
        private static DatevCall LastEventCall = new DatevCall();
        /// <summary>
        /// MinValue makes the first Dial always pass the delay check, since the time elapsed since
        /// then is huge.
        /// </summary>
        private static DateTime lastTimeDialed = DateTime.MinValue;
        private static BuddyAdapter dc;
        private static Guid uidAdapter;
        /// <summary>
        /// SendCallInfo looks up the receiving program in the running object table under this
        /// CLSID.
        /// </summary>
        private static Guid ClsIDDATEV = new Guid("A299D197-E7C3-43E2-8ACC-C608FC2A7806");
        private const int DIAL_DELAY_SECS = 1;

        public static DialHandler DatevDial;
        public static DropHandler DatevDrop;

        public static void OpenConnections()
        {
            dc = new BuddyAdapter();
            // The class's own Guid attribute becomes the CLSID under which the adapter is
            // registered, and the other side looks it up by that value.
            uidAdapter = dc.GetType().GUID;
            // A flags value of 0 requests strong registration, so the table keeps a reference
            // until revoked. A nonzero HRESULT is put into the exception message.
            uint err = ROT.RegisterActiveObject(dc, ref uidAdapter, 0, out regIDAdapter);
            if (err != 0)
            {
                throw new DatevConnectionException("Registering Buddy failed. Error Code: " + err);
            }
        }

        /// <summary>
        /// Revokes using the id stored at registration, so OpenConnections must have run first; a
        /// nonzero error code fails like an exception.
        /// </summary>
        public static void CloseConnections()
        {
            // The catch also takes the exception thrown inside the try, as well as any failure of
            // the revoke call itself, so callers always see the same DatevConnectionException
            // message.
            try
            {
                if (ROT.RevokeActiveObject(regIDAdapter, null) != 0)
                {
                    throw new DatevConnectionException("Unregistering Buddy failed.");
                }
            }
            catch
            {
                throw new DatevConnectionException("Unregistering Buddy failed.");
            }
        }

        public static void SendCallInfo(Call c)
        {
            // These are the defaults: any state other than the three handled below stays
            // eCSOffered, and any direction other than the two handled stays eDirUnknown.
            ENUM_CALLSTATE datevCallstate = ENUM_CALLSTATE.eCSOffered;
            ENUM_DIRECTION datevDirection = ENUM_DIRECTION.eDirUnknown;

            switch (c.State)
            {
                case CallState.Active:
                    datevCallstate = ENUM_CALLSTATE.eCSConnected;
                    break;
                // For example, a Finished call with Success true becomes eCSFinished, and one with
                // Success false becomes eCSAbsence.
                case CallState.Finished:
                    if (c.Success)
                        datevCallstate = ENUM_CALLSTATE.eCSFinished;
                    else
                        datevCallstate = ENUM_CALLSTATE.eCSAbsence;
                    break;
                case CallState.Offered:
                    datevCallstate = ENUM_CALLSTATE.eCSOffered;
                    break;
            }

            switch (c.Direction)
            {
                case CallDirection.Incoming:
                    datevDirection = ENUM_DIRECTION.eDirIncoming;
                    break;
                case CallDirection.Outgoing:
                    datevDirection = ENUM_DIRECTION.eDirOutgoing;
                    break;
            }

            DatevCall ccall;
            // Without a contact, the id, name and source are null. With a contact, a Datev-sourced
            // one supplies institutionId as the id and any other supplies its Id as text, with the
            // source enum's name as the data source. Both branches read c.Number.Number.
            if (c.Contact == null)
                ccall = new DatevCall(null, null, c.Start, c.Id, datevCallstate, c.Number.Number, null, datevDirection, c.End, c.Note, null);
            else
                ccall = new DatevCall(c.Contact.Source == CallDataSource.Datev ? c.Contact.institutionId : c.Contact.Id.ToString(),
                    c.Contact.Name, c.Start, c.Id, datevCallstate, c.Number.Number, c.Contact.Source.ToString(),
                    datevDirection, c.End, c.Note, null);

            object oActiveObject = null;
            uint failcode = 0;
            // When the data equals the last delivered call, there is no lookup, no COM call and no
            // exception.
            if (!LastEventCall.Equals(ccall))
            {
                // The returned HRESULT is ignored, so a failed lookup is detected only through the
                // null object below.
                ROT.GetActiveObject(ref ClsIDDATEV, ref failcode, out oActiveObject);

                if (oActiveObject == null)
                {
                    throw new DatevConnectionException("Failed to retrieve COM object");
                }

                try
                {
                    IDatevCtiNotification obj = oActiveObject as IDatevCtiNotification;
                    if (obj == null)
                    {
                        throw new DatevConnectionException("Failed to cast COM object");
                    }

                    // FirstAppearance chooses NewCall; later updates for the same call go through
                    // CallStateChanged.
                    if (c.FirstAppearance)
                        obj.NewCall(ccall);
                    else
                        obj.CallStateChanged(ccall);

                    // This is updated only after the COM call returns, so data that failed to send
                    // is tried again when it arrives a second time.
                    LastEventCall = ccall;
                }
                catch (Exception ex)
                {
                    // This also catches the cast failure thrown above, so that failure surfaces
                    // with the send-failure prefix followed by its own message.
                    throw new DatevConnectionException("Failed to send data to DATEV. " + ex.Message);
                }
            }
        }

        internal static void Dial(IDatevCtiData objCallData)
        {
            // More than DIAL_DELAY_SECS must have passed since the last accepted dial; for
            // example, a request 0.5 s after the previous one is silently ignored.
            if (DateTime.Now.Subtract(lastTimeDialed).TotalSeconds > DIAL_DELAY_SECS)
            {
                // The time is stored before handlers run, so a dial whose handler fails still
                // counts toward the delay.
                lastTimeDialed = DateTime.Now;

                DatevCall ccall;
                if (objCallData.CallID != null)
                {
                    ccall = new DatevCall(objCallData.CallID);
                }
                else
                {
                    ccall = new DatevCall();
                }
                ccall.CalledNumber = objCallData.CalledNumber;

                if (objCallData.AdressatenId != null)
                {
                    ccall.AdressatenId = objCallData.AdressatenId;
                }

                if (DatevDial != null)
                {
                    // The adapter instance is passed as the sender; it is null if OpenConnections
                    // has not run. Only the call id and number reach the handlers.
                    DatevDial(dc, new DatevDialEventArgs(ccall.CallID, ccall.CalledNumber));
                }
            }
        }

        internal static void Drop(IDatevCtiData pCallData)
        {
            // Drop reuses the dial argument type with a null number, so handlers receive only the
            // call id.
            if (DatevDrop != null)
                DatevDrop(dc, new DatevDialEventArgs(pCallData.CallID, null));
        }

        /// <summary>
        /// Handlers are combined into the public static multicast delegates; removing a handler
        /// that was never added leaves the delegate unchanged.
        /// </summary>
        public static void AddDialHandler(DialHandler handler)
        {
            DatevDial += handler;
        }

        public static void AddDropHandler(DropHandler handler)
        {
            DatevDrop += handler;
        }

        public static void RemoveDialHandler(DialHandler handler)
        {
            DatevDial -= handler;
        }

        public static void RemoveDropHandler(DropHandler handler)
        {
            DatevDrop -= handler;
        }
    }
}
