/*
 * Feeds sequences of Call objects into a UciCallEventHandler and checks which call events it
 * raises, with which numbers, and what StarfacePasswordSecurity.createXmppSecret returns for two
 * logins. Each test gets a fresh handler, and its raised events pile up in one list, so each Feed
 * result includes earlier events of the same test.
 */
using de.starface.integration.uci.java.v30.types;
using de.starface.integration.uci.java.v30.values;
using DatevConnector.IStarface;
using DatevConnector.IStarface.Handler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DatevConnector.Tests
{
    public class UciCallEventHandlerTests
    {
        private readonly List<Domain.CallEvent> raised = new List<Domain.CallEvent>();
        private readonly UciCallEventHandler handler;

        public UciCallEventHandlerTests()
        {
            var queues = new ConcurrentDictionary<int, QueueSetting>();
            queues[500] = new QueueSetting(500, "Support");
            // Queue 500 is the only registered queue, so group 500 counts as a queue call while
            // 501 and 700 do not; the "0" is what the prefix test expects cut from the called
            // number.
            handler = new UciCallEventHandler(queues, "0");
            handler.CallEvent += (s, e) => raised.Add(e.CallEvent);
        }

        /// <summary>
        /// Returns the states of all events raised so far, not only those of these calls.
        /// </summary>
        private string[] Feed(params Call[] calls)
        {
            foreach (Call c in calls)
                handler.receiveCallState(c);
            return raised.Select(e => e.State).ToArray();
        }

        /// <summary>
        /// Every call has the id "c", so the handler sees successive calls as one call moving
        /// through states.
        /// </summary>
        private static Call C(CallState state, string groupId = "", string peer = "SIP/2001", string caller = "0301234567", string called = "2001")
        {
            return new Call("c", state, caller, "Max", called, "Ich", groupId,
                new java.util.List(new object[] { peer }), new java.util.Date(0));
        }

        [Fact]
        public void MobileLegsAndQueueCallsAreLeftOut()
        {
            // Both are dropped, the FMC peer and queue 500, so the next Feed starts from an empty
            // list.
            Assert.Empty(Feed(C(CallState.RINGING, peer: "FMC/01711234567"), C(CallState.RINGING, groupId: "500")));
            Assert.Equal(new[] { "RINGING" }, Feed(C(CallState.RINGING, groupId: "501")));
        }

        [Fact]
        public void OutgoingEventWithoutBothNumbersIsLeftOut()
        {
            Assert.Empty(Feed(C(CallState.OUTGOING, called: "")));
            Assert.Equal(new[] { "OUTGOING" }, Feed(C(CallState.OUTGOING)));
        }

        [Fact]
        public void ConsultationHidesItsOwnEventsAndTheFirstHangup()
        {
            // Seven states go in and four come out: the CONSULT, one CONNECTED and the first
            // HANGUP are swallowed.
            var states = Feed(C(CallState.RINGING), C(CallState.CONNECTED), C(CallState.CONSULT), C(CallState.CONNECTED),
                C(CallState.CONNECTED), C(CallState.HANGUP), C(CallState.HANGUP));

            Assert.Equal(new[] { "RINGING", "CONNECTED", "CONNECTED", "HANGUP" }, states);
        }

        [Fact]
        public void FirstConnectOfAGroupCallIsLeftOut()
        {
            var states = Feed(C(CallState.RINGING, groupId: "700"), C(CallState.CONNECTED, groupId: "700"), C(CallState.CONNECTED, groupId: "700"));

            Assert.Equal(new[] { "RINGING", "CONNECTED" }, states);
        }

        [Fact]
        public void DialPrefixIsCutFromExternalNumbers()
        {
            // "000491234567" loses one leading 0 to become "00491234567", while the caller "0001"
            // keeps its zeros.
            Feed(C(CallState.OUTGOING, caller: "0001", called: "000491234567"));

            Assert.Equal("00491234567", raised.Single().CalledNumber);
            Assert.Equal("0001", raised.Single().CallerNumber);

            // A null caller is passed through as null without an exception.
            Feed(C(CallState.RINGING, caller: null));
            Assert.Null(raised.Last().CallerNumber);
        }

        [Fact]
        public void ExtensionLoginsSendAHashedSecretOthersThePassword()
        {
            // The login 2001 yields this 128-character hex value, while alice gets the password
            // back unchanged.
            Assert.Equal("7a1dada28404a32a31a9bc9f02bff9f10ae0dc98a8bd0b29886f58ff1eea51d5cbb8b875988818c95a2632b1c0a83395521126c8a5cdbc46b24ceed60e73c991",
                StarfacePasswordSecurity.createXmppSecret("2001", "geheim"));
            Assert.Equal("geheim", StarfacePasswordSecurity.createXmppSecret("alice", "geheim"));
        }
    }
}
