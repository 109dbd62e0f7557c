/*
 * Implements the PBX controller interface on top of one StarfaceClient. PrepareConnection must run
 * first: it stores the credentials, closes any earlier client, builds a new one and subscribes to
 * its events, and OpenConnection then connects. Events from the client are unwrapped from their
 * argument objects and raised again through the public delegate fields, with the client as sender.
 * Dial and Drop pass straight to the client.
 */
using System;
using DatevConnector.Domain;
using NLog;

namespace DatevConnector.IStarface
{
    public class StarfaceController : IPbxController
    {
        private StarfaceClient sfc;

        private string Login { set; get; }
        private string Password { set; get; }

        public PbxCallEventHandler SfCallEvent;
        public PbxCallIdChangedEventHandler SfCallIdChangedEvent;
        public PbxConnectionStateHandler ConnectionState;
        private Logger log = LogManager.GetLogger("StarfaceController");

        public void PrepareConnection(string host, int port, string login, string password, string licenseModuleName, string licenseKey, int licensePort, string dialPrefix)
        {

            // Credentials are stored before the check below, so they change even when it throws.
            Login = login;
            Password = password;
            // A previous client is closed first, so an earlier connection ends even if validation
            // then fails.
            if (sfc != null)
            {
                CloseConnection();
            }
            if (string.IsNullOrEmpty(Login) || string.IsNullOrEmpty(Password) ||
                string.IsNullOrEmpty(host) || string.IsNullOrEmpty(port.ToString()))
            {
                throw new StarfaceConnectionException(
                    "Missing credentials");
            }
            sfc = new StarfaceClient(host, port, dialPrefix);
            // Subscribing here, before OpenConnection, lets events raised during the connect reach
            // this controller.
            sfc.CallEvent += OnCallEvent;
            sfc.CallIdChangedEvent += OnCallIdChangedEvent;
            sfc.ConnectionEvent += OnConnectionEvent;
        }

        public void OpenConnection()
        {
            try
            {
                sfc.Open(Login, Password);
            }
            catch (de.starface.integration.uci.v30.client.UcpConnectionFailedException)
            {
                // Only UcpConnectionFailedException is translated; other exceptions from Open pass
                // through unchanged.
                throw new StarfaceConnectionException(
                        "Opening connection to STARFACE failed.");
            }
            log.Info("STARFACE Connection opened.");
        }
        public void CloseConnection()
        {
            if (sfc != null)
            {
                sfc.Close();
                log.Info("STARFACE Connection closed.");
            }
        }

        public void AddCallEventHandler(PbxCallEventHandler handler)
        {
            SfCallEvent += handler;
        }

        public void AddCallIdChangedEventHandler(PbxCallIdChangedEventHandler handler)
        {
            SfCallIdChangedEvent += handler;
        }

        public void AddConnectionStateHandler(PbxConnectionStateHandler handler)
        {
            ConnectionState += handler;
        }

        public void RemoveCallEventHandler(PbxCallEventHandler handler)
        {
            SfCallEvent -= handler;
        }

        public void RemoveCallIdChangedEventHandler(PbxCallIdChangedEventHandler handler)
        {
            SfCallIdChangedEvent -= handler;
        }

        public void RemoveConnectionStateHandler(PbxConnectionStateHandler handler)
        {
            ConnectionState -= handler;
        }

        private void OnCallEvent(Object sender, StarfaceCallEventArgs e)
        {
            // Subscribers get the bare domain object and see sfc, not the handler, as sender.
            SfCallEvent?.Invoke(sfc, e.CallEvent);
        }

        private void OnCallIdChangedEvent(Object sender, StarfaceCallIdChangedEventArgs e)
        {
            SfCallIdChangedEvent?.Invoke(sfc, e.CallIdChangedEvent);
        }

        private void OnConnectionEvent(Object sender, ConnectionEventArgs e)
        {
            // The connection arguments are passed on as they are.
            ConnectionState?.Invoke(sfc, e);
        }

        public void Dial(string number, string callId)
        {
            string phone = ""; // Do not specify a phone
            // Requires PrepareConnection; sfc is null before it.
            sfc.placeCallWithPhone(number, phone, callId);
        }

        public void Drop(string callId)
        {
            sfc.dropCall(callId);
        }
    }
}
