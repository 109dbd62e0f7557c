using DatevConnector.Domain;
using DatevConnector.IDatev;
using System;
using System.Collections.Concurrent;
using System.Threading;
using Xunit;

namespace DatevConnector.Tests
{
    public class DatevTests : IDisposable
    {
        /// <summary>
        /// Static, so the counter carries across the per-test instances: each call gets its own id
        /// (datev-1, datev-2, …), and a call sent by an earlier test is never taken for a later
        /// update of this one.
        /// </summary>
        private static int lastId;
        private readonly LineClient datev = TestEnvironment.ConnectToDatev();
        /// <summary>
        /// Dial and drop requests both land here, so a test can check what arrived and also that
        /// nothing more did.
        /// </summary>
        private readonly BlockingCollection<DatevDialEventArgs> requests = new BlockingCollection<DatevDialEventArgs>();

        public DatevTests()
        {
            DatevController.OpenConnections();
            DatevController.AddDialHandler(OnRequest);
            DatevController.AddDropHandler(OnRequest);
        }

        public void Dispose()
        {
            DatevController.RemoveDialHandler(OnRequest);
            DatevController.RemoveDropHandler(OnRequest);
            DatevController.CloseConnections();
            datev.Dispose();
        }

        private void OnRequest(object sender, DatevDialEventArgs e)
        {
            requests.Add(e);
        }

        [Fact]
        public void CallIsSentAsNewCallThenCallStateChangedAndNotRepeated()
        {
            // With caller "+49 30 1234567", CalledNumber comes out as +49301234567, without the
            // spaces.
            string id = "datev-" + Interlocked.Increment(ref lastId);
            var call = new Call
            {
                Id = id,
                Direction = CallDirection.Incoming,
                State = CallState.Offered,
                Number = new PhoneNumber("+49 30 1234567"),
                Contact = new Contact { institutionId = "4711-0001", Name = "Mustermann GmbH", Source = CallDataSource.Datev },
                Note = "Rückruf"
            };

            // The call is not yet transmitted, so this first send gives the NewCall line with the
            // contact's id, name and DATEV source.
            DatevController.SendCallInfo(call);
            call.IsTransmitted = true;
            // Now marked as transmitted and otherwise unchanged, this send gives no line: the next
            // line read is already the Connected update.
            DatevController.SendCallInfo(call);
            call.State = CallState.Active;
            call.Success = true;
            // Active together with Success is reported as eCSConnected, and since the call was
            // transmitted it goes out as CallStateChanged rather than NewCall.
            DatevController.SendCallInfo(call);
            // Name and note swapped: the same summed hash, yet another update.
            call.Contact.Name = "Rückruf";
            call.Note = "Mustermann GmbH";
            DatevController.SendCallInfo(call);

            Assert.Equal("NewCall Direction=eDirIncoming CallState=eCSOffered CallID=" + id + " CalledNumber=+49301234567 AdressatenId=4711-0001 Adressatenname=Mustermann GmbH DataSource=DATEV_Adressaten Note=Rückruf", datev.Next());
            Assert.StartsWith("CallStateChanged Direction=eDirIncoming CallState=eCSConnected CallID=" + id, datev.Next());
            Assert.EndsWith("Adressatenname=Rückruf DataSource=DATEV_Adressaten Note=Mustermann GmbH", datev.Next());
        }

        [Fact]
        public void UnansweredOutgoingCallWithoutContactEndsAsAbsence()
        {
            string id = "datev-" + Interlocked.Increment(ref lastId);
            // Outgoing, already Finished and never Success, with no contact.
            var call = new Call { Id = id, Direction = CallDirection.Outgoing, State = CallState.Finished, Number = new PhoneNumber("0891234567") };

            DatevController.SendCallInfo(call);

            // That call maps to eCSAbsence, and the missing contact leaves the id, name and source
            // fields empty; 0891234567 is turned into +49891234567.
            Assert.Equal("NewCall Direction=eDirOutgoing CallState=eCSAbsence CallID=" + id + " CalledNumber=+49891234567 AdressatenId= Adressatenname= DataSource= Note=", datev.Next());
        }

        [Fact]
        public void DialFromDatevReachesTheHandlersOnceASecond()
        {
            // Waiting more than a second first means a dial sent just before by another test
            // cannot swallow d1 under the once-a-second rule.
            Thread.Sleep(1100);
            datev.Send("dial 0891234567 d1");
            Assert.Equal("Dial: 0x00000000", datev.Next());
            datev.Send("dial 0891234568 d2");
            Assert.Equal("Dial: 0x00000000", datev.Next());

            // Waits up to ten seconds. Only d1 is expected: d2 follows within the second, so it is
            // acknowledged but never reaches the handlers.
            DatevDialEventArgs dial = ConnectedController.Next(requests);
            Assert.Equal("d1", dial.CallID);
            Assert.Equal("0891234567", dial.CalledNumber);
            Assert.Empty(requests);
        }

        [Fact]
        public void HangUpFromDatevReachesTheHandlers()
        {
            // A drop arrives in the same event type as a dial; it carries the call id and no
            // number.
            datev.Send("drop d1");
            Assert.Equal("Drop: 0x00000000", datev.Next());

            DatevDialEventArgs drop = ConnectedController.Next(requests);
            Assert.Equal("d1", drop.CallID);
            Assert.Null(drop.CalledNumber);
        }

        [Fact]
        public void ClosingRevokesTheAdapter()
        {
            DatevController.CloseConnections();
            datev.Send("drop d1");
            Assert.Equal("error: no adapter registered", datev.Next());
            // Reopened so this instance ends as the constructor left it, which is the state
            // Dispose expects.
            DatevController.OpenConnections();
        }
    }
}
