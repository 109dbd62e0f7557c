/*
 * Tests the domain layer without any network: CallService turns STARFACE-style CallEvents into
 * Call objects kept in CallRepository.Instance and matches their numbers against DATEV master
 * data. The tests also cover PhoneNumber normalization, StammdatenService's file errors and
 * RegistryService's autostart entry. Each test instance writes a temporary semicolon-separated
 * master data file, points DATEV_STAMMDATEN at it and loads it before the test runs. The
 * repository and PhoneNumber.countryCode are static and shared across tests, so every call gets a
 * fresh id from NewId, and the country code is set back to 49 both before and after each test.
 */
using DatevConnector.Domain;
using DatevConnector.IDatev;
using DatevConnector.Service;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace DatevConnector.Tests
{
    public class DomainTests : IDisposable
    {
        private static int lastId;
        /// <summary>
        /// A fixed base time: event times are T0 plus whole minutes, so Start and End can be
        /// compared exactly.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2026, 12, 14, 9, 0, 0);
        private readonly string masterData = Path.GetTempFileName();

        public DomainTests()
        {
            // The first line starts with # and holds no data. The numbers are written in national
            // (030 …) and international (0049 …) form, and the tests expect both to match +49
            // numbers from STARFACE.
            File.WriteAllLines(masterData, new[] { "# id;name;numbers", "4711-0001;Mustermann GmbH;030 1234567", "4711-0002;Erika Musterfrau;0049891234567" });
            Environment.SetEnvironmentVariable("DATEV_STAMMDATEN", masterData);
            // Initialize reads the file named by the variable, so the variable must be set first.
            new StammdatenService().Initialize();
            PhoneNumber.countryCode = "49";
        }

        public void Dispose()
        {
            File.Delete(masterData);
            PhoneNumber.countryCode = "49";
        }

        private static string NewId()
        {
            return "domain-" + Interlocked.Increment(ref lastId);
        }

        /// <summary>
        /// The arguments are passed in CallEvent's order: id, state, time, called number, called
        /// name, caller number, caller name. By default an external caller (030 1234567) rings
        /// extension 2001.
        /// </summary>
        private static CallEvent Event(string id, string state, int minute, string caller = "030 1234567", string called = "2001")
        {
            return new CallEvent(id, state, T0.AddMinutes(minute), called, "Ich", caller, "Max Anrufer");
        }

        [Fact]
        public void IncomingCallIsMatchedToDatevRecipientAndFollowedToItsEnd()
        {
            var service = new CallService(false);
            string id = NewId();

            // A first RINGING event creates the call: incoming, Offered, and numbered with the
            // caller's normalized number.
            Call call = service.UpdateOrInsert(Event(id, "RINGING", 0));

            Assert.Equal(CallDirection.Incoming, call.Direction);
            Assert.Equal(CallState.Offered, call.State);
            Assert.Equal("+49301234567", call.Number.Number);
            Assert.False(call.IsInternal);
            // The DATEV match comes first, followed by the caller name STARFACE sent, which has no
            // institution id.
            Assert.Equal(new[] { "Mustermann GmbH|DATEV_Adressaten|4711-0001", "Max Anrufer|STARFACE|" },
                call.PossibleContacts.Select(c => c.Name + "|" + c.Source + "|" + c.institutionId));

            // A later event with the same id updates and returns the same object: CONNECTED makes
            // it Active and sets Success.
            Assert.Same(call, service.UpdateOrInsert(Event(id, "CONNECTED", 1)));
            Assert.Equal(CallState.Active, call.State);
            Assert.True(call.Success);

            service.UpdateOrInsert(Event(id, "HANGUP", 5));
            Assert.Equal(CallState.Finished, call.State);
            Assert.Equal(T0, call.Start);
            // Start is the first event's time (minute 0) and End the HANGUP event's time (minute
            // 5).
            Assert.Equal(T0.AddMinutes(5), call.End);
        }

        [Fact]
        public void OutgoingCallTakesTheCalledNumber()
        {
            var service = new CallService(false);
            string id = NewId();

            // When the extension 2001 is the caller, the call counts as outgoing, and its number
            // is the called one, 0049891234567, which becomes +49891234567.
            Call call = service.UpdateOrInsert(Event(id, "OUTGOING", 0, caller: "2001", called: "0049891234567"));
            service.UpdateOrInsert(Event(id, "RINGBACK", 0, caller: "2001", called: "0049891234567"));

            Assert.Equal(CallDirection.Outgoing, call.Direction);
            Assert.Equal(CallState.Offered, call.State);
            Assert.Equal("+49891234567", call.Number.Number);
            Assert.Equal("4711-0002", call.PossibleContacts.Single(c => c.Source == CallDataSource.Datev).institutionId);
            // A brand-new call whose first event is RINGBACK is also taken as outgoing.
            Assert.Equal(CallDirection.Outgoing, service.UpdateOrInsert(Event(NewId(), "RINGBACK", 0)).Direction);
        }

        [Fact]
        public void TransferContinuesTheCallUnderItsNewIdAndRestartsItsTime()
        {
            // Constructed with true, which makes a call continued under a new id restart its Start
            // at that event's time. The false case is in the next test.
            var service = new CallService(true);
            string oldId = NewId(), newId = NewId();
            Call call = service.UpdateOrInsert(Event(oldId, "RINGING", 0));
            service.UpdateOrInsert(Event(oldId, "CONNECTED", 1));

            // After the rename, events under newId find the same call and oldId is no longer
            // found.
            CallRepository.Instance.UpdateCallId(oldId, newId);
            Assert.Same(call, service.UpdateOrInsert(Event(newId, "CONNECTED", 3)));

            Assert.Equal(newId, call.Id);
            // Restarted to minute 3, the time of the first event under the new id.
            Assert.Equal(T0.AddMinutes(3), call.Start);
            Assert.Null(CallRepository.Instance.Find(oldId));
            service.UpdateOrInsert(Event(newId, "CONNECTED", 4));
            // Only that first event counts: the event at minute 4 leaves Start at minute 3.
            Assert.Equal(T0.AddMinutes(3), call.Start);
        }

        [Fact]
        public void TransferKeepsTheTimeWhenNotSet()
        {
            var service = new CallService(false);
            string oldId = NewId(), newId = NewId();
            Call call = service.UpdateOrInsert(Event(oldId, "RINGING", 0));

            CallRepository.Instance.UpdateCallId(oldId, newId);
            service.UpdateOrInsert(Event(newId, "CONNECTED", 3));

            // With false, Start keeps the RINGING time even though the call continued under a new
            // id.
            Assert.Equal(T0, call.Start);
        }

        [Fact]
        public void EventsThatDoNotFitAreRejectedAndChangeNothing()
        {
            var service = new CallService(true);
            string id = NewId();

            // CONNECTED or HANGUP cannot start a call: each throws, and nothing is stored for the
            // id.
            Assert.Throws<InvalidOperationException>(() => service.UpdateOrInsert(Event(id, "CONNECTED", 0)));
            Assert.Throws<InvalidOperationException>(() => service.UpdateOrInsert(Event(id, "HANGUP", 0)));
            Assert.Null(CallRepository.Instance.Find(id));

            Call call = service.UpdateOrInsert(Event(id, "RINGING", 0));
            // CONSULT right after RINGING is rejected as well, and the call keeps its state and
            // its unset End.
            Assert.Throws<InvalidOperationException>(() => service.UpdateOrInsert(Event(id, "CONSULT", 1)));
            Assert.Equal(CallState.Offered, call.State);
            Assert.Equal(default(DateTime), call.End);
        }

        [Fact]
        public void ExtensionsAreInternalAndStayAsTheyAre()
        {
            // 02002 as caller.
            Call call = new CallService(false).UpdateOrInsert(Event(NewId(), "RINGING", 0, caller: "02002"));

            Assert.True(call.IsInternal);
            // Numbers like 02002 count as internal and are kept exactly as given, and only the
            // STARFACE contact is offered for them; 030123 counts as external.
            Assert.Equal("02002", call.Number.Number);
            Assert.Equal("Max Anrufer", call.PossibleContacts.Single().Name);
            Assert.False(new PhoneNumber("030123").IsInternal);
        }

        [Theory]
        [InlineData("0301234567")]
        [InlineData("0049301234567")]
        [InlineData("+49 30 1234567")]
        [InlineData("030 / 123 45-67")]
        public void NationalAndInternationalFormsMatch(string number)
        {
            // Spaces, slash and hyphen are dropped, and the 0, 0049 and +49 prefixes all end in
            // +49; ToString gives the same text as Number.
            Assert.Equal("+49301234567", new PhoneNumber(number).Number);
            Assert.Equal("+49301234567", new PhoneNumber(number).ToString());
        }

        [Theory]
        [InlineData("43")]
        [InlineData("+43")]
        [InlineData("0043")]
        public void CountryCodeIsTakenInEachForm(string countryCode)
        {
            PhoneNumber.countryCode = countryCode;

            // The country code is applied to national numbers (0662 → +43662…), while a number
            // already carrying an international prefix keeps its own code, 49.
            Assert.Equal("+43662123456", new PhoneNumber("0662 123456").Number);
            Assert.Equal("+49301234567", new PhoneNumber("0049301234567").Number);
        }

        [Fact]
        public void MissingMasterDataIsReportedAsFileNotFound()
        {
            Environment.SetEnvironmentVariable("DATEV_STAMMDATEN", masterData + ".missing");

            Assert.Throws<FileNotFoundException>(() => new StammdatenService().Initialize());

            Environment.SetEnvironmentVariable("DATEV_STAMMDATEN", Path.Combine(masterData + ".missing", "adr.txt"));
            // Even a path inside a folder that does not exist is reported as
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new StammdatenService().Initialize());
        }

        [Fact]
        public void AutostartIsWrittenAndRemoved()
        {
            // Runs TestEnvironment's static constructor, so the registry written below lives in
            // the tests' own home.
            TestEnvironment.Ensure();
            var registry = new RegistryService("DomainTests Product", "/opt/app/DatevConnector.GUI.exe");

            registry.Autostart = true;
            Assert.True(registry.Autostart);
            // The entry sits under the product name in the current user's Run key, and its value
            // is the executable path in double quotes.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                Assert.Equal("\"/opt/app/DatevConnector.GUI.exe\"", key.GetValue("DomainTests Product"));

            registry.Autostart = false;
            Assert.False(registry.Autostart);
        }
    }
}
