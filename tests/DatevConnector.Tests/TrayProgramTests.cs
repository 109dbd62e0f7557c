using DatevConnector.Domain;
using DatevConnector.GUI;
using DatevConnector.IDatev;
using DatevConnector.Service;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using SettingsDialog = DatevConnector.GUI.Settings;
using Stored = DatevConnector.GUI.Properties.Settings;

namespace DatevConnector.Tests
{
    public class SettingsDialogTests : IDisposable
    {
        private readonly SettingsDialog dialog;

        public SettingsDialogTests()
        {
            TestEnvironment.Ensure();
            // Saved before the dialog is built, so the dialog starts from pbx.before, which the
            // Abort test expects to find unchanged.
            Stored.Default.StarfaceAddress = "pbx.before";
            Stored.Default.Save();
            dialog = new SettingsDialog();
            dialog.Show();
        }

        public void Dispose()
        {
            dialog.Dispose();
            // The Save test changes both the stored prefix and the static country code, so both
            // are reset here.
            Stored.Default.CountryPrefix = string.Empty;
            Stored.Default.Save();
            PhoneNumber.countryCode = "49";
        }

        internal static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls too, and Single throws if no control or more than one has
            // that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void DependentOptionsFollowTheirParent()
        {
            Find<CheckBox>(dialog, "CB_AutoKlick").Checked = false;
            Find<CheckBox>(dialog, "CB_OpenCallWindow").Checked = false;

            // With both parents off, all four dependent options are disabled.
            Assert.False(Find<CheckBox>(dialog, "CB_OnlyOnSdd").Enabled);
            Assert.False(Find<CheckBox>(dialog, "CB_OnlyFinishedCalls").Enabled);
            Assert.False(Find<CheckBox>(dialog, "CB_AllowSending").Enabled);
            Assert.False(Find<CheckBox>(dialog, "CB_IgnoreInternalCalls").Enabled);

            Find<CheckBox>(dialog, "CB_AutoKlick").Checked = true;
            Assert.True(Find<CheckBox>(dialog, "CB_OnlyExternalCalls").Enabled);
            // Turning AutoKlick back on enables OnlyExternalCalls, while PrioritizeSdd stays
            // disabled.
            Assert.False(Find<CheckBox>(dialog, "CB_PrioritizeSdd").Enabled);
            // Aborting leaves nothing saved for the next test.
            Find<Button>(dialog, "B_Abort").PerformClick();
        }

        [Fact]
        public void SaveStoresAndAppliesCountryCodeAndAutostart()
        {
            // Uses the same product name and executable path as the running program, so it reads
            // the entry the dialog writes.
            var autostart = new RegistryService(Application.ProductName, Application.ExecutablePath);
            Find<TextBox>(dialog, "textBox1").Text = "pbx.saved";
            Find<TextBox>(dialog, "TB_CountryPrefix").Text = "+43";
            Find<CheckBox>(dialog, "CB_Autostart").Checked = true;

            Find<Button>(dialog, "B_Save").PerformClick();

            // Re-reading the stored values shows they were saved, not just set in memory.
            Stored.Default.Reload();
            Assert.Equal("pbx.saved", Stored.Default.StarfaceAddress);
            // The leading + of "+43" is dropped before the code is applied.
            Assert.Equal("43", PhoneNumber.countryCode);
            Assert.True(autostart.Autostart);
            // The autostart entry is removed so it does not outlast the test.
            autostart.Autostart = false;
        }

        [Fact]
        public void AbortDiscardsTheEdits()
        {
            Find<TextBox>(dialog, "textBox1").Text = "pbx.discarded";

            Find<Button>(dialog, "B_Abort").PerformClick();

            Assert.Equal("pbx.before", Stored.Default.StarfaceAddress);
        }
    }

    /// <summary>
    /// The tray program as Program starts it, with both stand-ins.
    /// </summary>
    public class TrayProgramTests : IDisposable
    {
        private readonly StarfaceStandIn starface = new StarfaceStandIn();
        private readonly LineClient datev = TestEnvironment.ConnectToDatev();
        private readonly string masterData = Path.GetTempFileName();
        private readonly Thread ui;
        private StartSplash splash;

        public TrayProgramTests()
        {
            File.WriteAllLines(masterData, new[] { "4711-0001;Mustermann GmbH;030 1234567" });
            Environment.SetEnvironmentVariable("DATEV_STAMMDATEN", masterData);
            // Set before StartSplash exists; the login wait below shows the program connects with
            // them.
            Stored.Default.StarfaceAddress = "127.0.0.1";
            Stored.Default.StarfacePort = starface.Port.ToString();
            Stored.Default.StarfaceLogin = StarfaceStandIn.Login;
            Stored.Default.StarfacePassword = StarfaceStandIn.Password;
            // Signals that splash is assigned. Application.Run blocks the UI thread until the form
            // closes, so the form cannot be handed back any other way.
            var created = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                splash = new StartSplash();
                created.Set();
                Application.Run(splash);
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment, and it has to be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(created.Wait(10000));
            // Waits until the program has logged in to STARFACE and has registered its DATEV
            // adapter, so the tests' commands have a receiver on both sides.
            starface.WaitFor("login: " + StarfaceStandIn.Login);
            TestEnvironment.WaitForAdapter();
        }

        public void Dispose()
        {
            // If a test already closed the program, the thread has ended and there is nothing left
            // to close.
            if (ui.IsAlive)
                splash.Invoke((MethodInvoker)splash.Close);
            ui.Join(10000);
            // Clears the dial and drop handlers the program left on the static DatevController, so
            // later tests in the process no longer reach it.
            DatevController.DatevDial = null;
            DatevController.DatevDrop = null;
            datev.Dispose();
            starface.Dispose();
            File.Delete(masterData);
        }

        [Fact]
        public void IncomingCallReachesDatevAndBeendenClosesBothConnections()
        {
            starface.Type("call|RINGING|tray-1|0301234567|Max Anrufer|2001|Ich||");

            // The caller's number is normalized and matched to the master data entry written in
            // the constructor.
            Assert.StartsWith("NewCall Direction=eDirIncoming CallState=eCSOffered CallID=tray-1 CalledNumber=+49301234567 AdressatenId=4711-0001 Adressatenname=Mustermann GmbH",
                datev.Next());

            // A dial from DATEV must reach STARFACE as placeCallWithPhone, and a drop as
            // hangupCall.
            datev.Send("dial 0891234567 tray-3");
            starface.WaitFor("placeCallWithPhone number=0891234567");
            datev.Send("drop tray-3");
            starface.WaitFor("hangupCall callId=tray-3");
            // The two acknowledgements are read only after both server lines were seen, in the
            // order the commands were sent.
            Assert.Equal(new[] { "Dial: 0x00000000", "Drop: 0x00000000" }, new[] { datev.Next(), datev.Next() });

            // The menu item is a private field, so it is reached by reflection; its click runs on
            // the UI thread.
            var beenden = (ToolStripMenuItem)typeof(StartSplash).GetField("beendenToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(splash);
            splash.Invoke((MethodInvoker)beenden.PerformClick);
            Assert.True(ui.Join(10000));
            starface.WaitFor("client gone");
            datev.Send("drop tray-1");
            Assert.Equal("error: no adapter registered", datev.Next());
        }

        [Fact]
        public void CallWindowSendsTheChosenContactAndNoteWhenAllowed()
        {
            // Built by hand, not from a STARFACE event: the call is active and successful, and its
            // DATEV contact sits at index 1.
            var call = new Call { Id = "tray-2", Direction = CallDirection.Incoming, State = CallState.Active, Success = true, Number = new PhoneNumber("0301234567") };
            call.PossibleContacts.Add(new Contact { Name = "Max Anrufer", Source = CallDataSource.Starface });
            call.PossibleContacts.Add(new Contact { institutionId = "4711-0001", Name = "Mustermann GmbH", Source = CallDataSource.Datev });

            splash.Invoke((MethodInvoker)(() =>
            {
                // Forms belong to the UI thread, so the whole block runs there; exceptions thrown
                // inside, failed asserts included, come back through Invoke. The false argument
                // leaves the send button disabled.
                using (var readOnly = new CallWindow(splash, call, false))
                    Assert.False(SettingsDialogTests.Find<Button>(readOnly, "B_Send").Enabled);
                var window = new CallWindow(splash, call, true);
                window.Show();
                SettingsDialogTests.Find<ComboBox>(window, "CB_Contact").SelectedIndex = 1;
                SettingsDialogTests.Find<TextBox>(window, "TB_Note").Text = "Rückruf erbeten";
                SettingsDialogTests.Find<Button>(window, "B_Send").PerformClick();
                window.Close();
            }));

            // The call was not yet transmitted, so the send gives a NewCall; Active with Success
            // maps to eCSConnected, and the chosen DATEV contact and the typed note are included.
            Assert.Equal("NewCall Direction=eDirIncoming CallState=eCSConnected CallID=tray-2 CalledNumber=+49301234567 AdressatenId=4711-0001 Adressatenname=Mustermann GmbH DataSource=DATEV_Adressaten Note=Rückruf erbeten",
                datev.Next());
            Assert.True(call.IsTransmitted);
        }
    }

    /// <summary>
    /// The tray program's start with a connection setting empty.
    /// </summary>
    public class UnconfiguredStartTests
    {
        [Fact]
        public void SettingsOpenOnTheUiThread()
        {
            TestEnvironment.Ensure();
            // Only set in memory; an empty address makes StartSplash open the settings.
            Stored.Default.StarfaceAddress = string.Empty;
            StartSplash splash = null;
            var ui = new Thread(() => Application.Run(splash = new StartSplash())) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            SettingsDialog dialog = null;
            // Polls for up to twenty seconds (200 × 100 ms). Forms whose title ends in Fehler are
            // closed on their own thread so they do not block the program. ToArray takes a
            // snapshot, because closing a form changes OpenForms.
            for (int i = 0; i < 200 && dialog == null; i++)
            {
                Thread.Sleep(100);
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is SettingsDialog)
                        dialog = (SettingsDialog)form;
                    else if (form.Text.EndsWith("Fehler"))
                        form.Invoke((MethodInvoker)form.Close);
                }
            }

            // Invoke runs the check on the dialog's own thread, which must be the thread running
            // the splash.
            Assert.True((bool)dialog.Invoke((Func<bool>)(() => Thread.CurrentThread == ui)));
            dialog.Invoke((MethodInvoker)SettingsDialogTests.Find<Button>(dialog, "B_Abort").PerformClick);
            // After Abort the program carries on and registers its DATEV adapter; the test waits
            // for that before closing the splash.
            TestEnvironment.WaitForAdapter();
            splash.Invoke((MethodInvoker)splash.Close);
            Assert.True(ui.Join(10000));
            DatevController.DatevDial = null;
            DatevController.DatevDrop = null;
        }
    }
}
