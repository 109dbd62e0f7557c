using DatevConnector.Domain;
using DatevConnector.IStarface;
using System;
using System.Collections.Concurrent;
using Xunit;

namespace DatevConnector.Tests
{
    /// <summary>
    /// StarfaceController connected to the STARFACE stand-in, with what its handlers receive.
    /// </summary>
    public class ConnectedController : IDisposable
    {
        public readonly StarfaceStandIn Server;
        public readonly StarfaceController Controller = new StarfaceController();
        public readonly BlockingCollection<CallEvent> Calls = new BlockingCollection<CallEvent>();
        public readonly BlockingCollection<CallIdChangedEvent> IdChanges = new BlockingCollection<CallIdChangedEvent>();
        public readonly BlockingCollection<bool> States = new BlockingCollection<bool>();

        public ConnectedController(StarfaceStandIn server, string password = StarfaceStandIn.Password)
        {
            Server = server;
            // Handlers are added before any connection is opened, so no early event or state
            // change is missed.
            Controller.AddCallEventHandler((s, e) => Calls.Add(e));
            Controller.AddCallIdChangedEventHandler((s, e) => IdChanges.Add(e));
            Controller.AddConnectionStateHandler((s, e) => States.Add(e.State));
            // This only passes the settings; the connection is made by OpenConnection, which is
            // also where a refused login throws.
            Controller.PrepareConnection("127.0.0.1", server.Port, StarfaceStandIn.Login, password, "DATEVConnectorforSTARFACE", "<APPLICATION_PRESHARED_KEY>", 443, "");
        }

        public static T Next<T>(BlockingCollection<T> items)
        {
            // If nothing arrives within ten seconds, the test fails with "nothing arrived".
            Assert.True(items.TryTake(out T item, 10000), "nothing arrived");
            return item;
        }

        public void Dispose()
        {
            // The controller is closed before the server process is killed.
            Controller.CloseConnection();
            Server.Dispose();
        }
    }

    public class OpenedController : ConnectedController
    {
        public OpenedController() : base(new StarfaceStandIn())
        {
            Controller.OpenConnection();
        }
    }

    /// <summary>
    /// The fixture is built once for the class, so its queues are shared: each test must take
    /// exactly the events it caused.
    /// </summary>
    public class StarfaceControllerTests : IClassFixture<OpenedController>
    {
        private readonly ConnectedController sf;

        public StarfaceControllerTests(OpenedController sf)
        {
            this.sf = sf;
        }

        [Fact]
        public void IncomingCallEventsArriveAsCallEvents()
        {
            // The fields the assertions read back are the state, the call id, the caller's number
            // and name, and the called number.
            sf.Server.Type("call|RINGING|c1|0301234567|Max Anrufer|2001|Ich||SIP/2001");

            CallEvent e = ConnectedController.Next(sf.Calls);
            Assert.Equal("c1", e.Id);
            Assert.Equal("RINGING", e.State);
            Assert.Equal("0301234567", e.CallerNumber);
            Assert.Equal("Max Anrufer", e.CallerName);
            Assert.Equal("2001", e.CalledNumber);
            // The timestamp is not in the typed line; it is expected to be close to the current
            // time.
            Assert.True(Math.Abs((DateTime.Now - e.Timestamp).TotalMinutes) < 1);
        }

        [Fact]
        public void QueueCallArrivesWithItsQueueName()
        {
            sf.Server.Type("call|RINGING|q1|0301234567|Max Anrufer|500|Support|500|");
            sf.Server.Type("queuecall|RINGING|q1|500|0301234567|Max Anrufer");

            var e = Assert.IsType<QueueCallEvent>(ConnectedController.Next(sf.Calls));
            Assert.Equal("q1", e.Id);
            Assert.Equal("Support", e.QueueName);
            Assert.Equal("0301234567", e.CallerNumber);
            Assert.Equal(e.IncomingTime, e.Timestamp);
        }

        [Fact]
        public void CallIdChangesArrive()
        {
            sf.Server.Type("callid|c1|c2");
            // Changes to ordinary and to queue call ids reach the same handler, in the order they
            // were typed.
            sf.Server.Type("queuecallid|q1|q2");

            CallIdChangedEvent e = ConnectedController.Next(sf.IdChanges);
            Assert.Equal("c1", e.OldId);
            Assert.Equal("c2", e.NewId);
            Assert.Equal("q2", ConnectedController.Next(sf.IdChanges).NewId);
        }

        [Fact]
        public void DialAndDropReachTheServer()
        {
            sf.Controller.Dial("0891234567", "d1");
            // Dial(number, call id) shows up on the server as placeCallWithPhone with an empty
            // phone.
            Assert.Contains("number=0891234567 phone= callId=d1", sf.Server.WaitFor("placeCallWithPhone"));

            sf.Controller.Drop("d1");
            Assert.Contains("callId=d1", sf.Server.WaitFor("hangupCall"));
        }
    }

    public class StarfaceConnectionTests
    {
        [Fact]
        public void RefusedLoginOrNoServerRaiseStarfaceConnectionException()
        {
            using (var server = new StarfaceStandIn())
            using (var wrongPassword = new ConnectedController(server, "falsch"))
            {
                Assert.Throws<StarfaceConnectionException>(() => wrongPassword.Controller.OpenConnection());
                Assert.Contains("refused", server.WaitFor("login"));
            }
            var noServer = new StarfaceController();
            noServer.PrepareConnection("127.0.0.1", TestEnvironment.FreePort(), "2001", "geheim", "m", "k", 443, "");
            // A free port with nothing listening gives the same exception type.
            Assert.Throws<StarfaceConnectionException>(() => noServer.OpenConnection());
        }

        [Fact]
        public void LostConnectionIsReportedAndRetriedUntilItIsBack()
        {
            int port = TestEnvironment.FreePort();
            // The second server uses the same port, so the controller's retries find it there.
            var first = new StarfaceStandIn(port);
            using (var sf = new ConnectedController(first))
            {
                sf.Controller.OpenConnection();
                Assert.True(ConnectedController.Next(sf.States));

                first.Dispose();
                // Killing the server is reported as a false state.
                Assert.False(ConnectedController.Next(sf.States));

                using (var second = new StarfaceStandIn(port))
                {
                    // The controller reconnects on its own once the new server listens, reports
                    // true again, and takes events from it.
                    Assert.True(ConnectedController.Next(sf.States));
                    second.Type("call|RINGING|r1|0301234567|Max Anrufer|2001|Ich||");
                    Assert.Equal("r1", ConnectedController.Next(sf.Calls).Id);
                }
            }
        }
    }
}
