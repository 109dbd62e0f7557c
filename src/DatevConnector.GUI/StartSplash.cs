/*
 * Tray-resident form that connects StarfaceController and DatevController, and turns call events
 * into notifications, call windows and data transfers. The constructor registers handlers and
 * starts a background thread that reads master data, then opens the StarfaceController connection
 * and then the DatevController connections. Each call event is merged into a Call by CallService,
 * and a contact is picked. The call may then be sent through DatevController, and the user is told
 * by balloon or CallWindow, with registered subscribers notified last. Controller events and the
 * start thread run off the UI thread, so every UI update goes through Program.InvokeIfRequired.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using DatevConnector.GUI.Properties;
using DatevConnector.IDatev;
using DatevConnector.Service;
using DatevConnector.IStarface;
using DatevConnector.Domain;
using System.Linq;
using AppSettings = DatevConnector.GUI.Properties.Settings;

namespace DatevConnector.GUI
{
    public partial class StartSplash : Form
    {
        private static string ApplicationPresharedKey = "<APPLICATION_PRESHARED_KEY>";

        /// <summary>
        /// Suppresses repeated disconnect warnings: the flag is set when a warning is shown and
        /// cleared when the connection comes back.
        /// </summary>
        [DefaultValue(false)]
        private bool UserKnowsAboutBadConnection { get; set; }

        /// <summary>
        /// Multicast delegate of external listeners. It is null when none are registered, which is
        /// why CallEventHandler checks it before invoking.
        /// </summary>
        private CallSubscribers AlertCallSubscribers;
        /// <summary>
        /// The call behind the most recent call balloon. The balloon click handler opens a window
        /// for it and then clears it, so one balloon opens at most one window.
        /// </summary>
        private Call LastCall;
        private StarfaceController StarfaceController = new StarfaceController();

        public StartSplash()
        {
            InitializeComponent();
            if(!AppSettings.Default.CountryPrefix.Equals(String.Empty))
            {
                PhoneNumber.countryCode = AppSettings.Default.CountryPrefix;
            }

            TrayIcon.BalloonTipClicked += OpenCallWindowFromBalloon;

            StarfaceController.AddConnectionStateHandler(ConnectionStateUpdate);
            StarfaceController.AddCallEventHandler(CallEventHandler);
            StarfaceController.AddCallIdChangedEventHandler(CallIdChangedEventHandler);
            DatevController.AddDialHandler(DialFromDatev);
            DatevController.AddDropHandler(DropFromDatev);
            // Connection setup runs on its own thread, so the splash can appear without waiting
            // for master-data or network calls.
            new Thread(ConnectionStartThread).Start();
        }

        private void ConnectionStartThread()
        {
            Thread.CurrentThread.Name = "ConnectionThread";
            // A NullReferenceException anywhere in startup closes the form on the UI thread, which
            // ends Application.Run in Main.
            try
            {
                // Master data is read before any connection is opened. The grey icon marks the
                // not-yet-connected state until ConnectionStateUpdate replaces it.
                UpdateStammdaten();
                Program.InvokeIfRequired(this, () => TrayIcon.Icon = Resources.Logo_32_32_grey);
                OpenStarfaceConnection();
                OpenDatevConnection();
            }
            catch (NullReferenceException)
            {
                if (this != null)
                    Program.InvokeIfRequired(this, Close);
            }
        }

        private void UpdateStammdaten()
        {
            NotifyUserInfo("DATEV-Stammdaten werden gelesen...");
            StammdatenService stammdatenService = new StammdatenService();
            try
            {
                stammdatenService.Initialize();
            }
            catch (FileNotFoundException)
            {
                NotifyUserError("Der Stammdatendienst von DATEV ist nicht verfügbar oder konnte nicht geöffnet werden.");
            }
        }

        private void OpenStarfaceConnection()
        {

            // All four connection settings must be non-empty. Otherwise the settings dialog opens,
            // and confirming it with OK calls back into this method.
            if (AppSettings.Default.StarfaceAddress.Equals(String.Empty) || AppSettings.Default.StarfacePort.Equals(String.Empty) || AppSettings.Default.StarfaceLogin.Equals(String.Empty) || AppSettings.Default.StarfacePassword.Equals(String.Empty))
            {
                NotifyUserError("Bitte konfigurieren Sie den DATEV Connector for STARFACE bevor er verwendet werden kann.");
                Program.InvokeIfRequired(this, () => ShowSettings());
                return;
            }
            int port;
            // A failed parse leaves 0, and the clamp raises anything below 1 to 1. So "abc" or
            // "-5" becomes port 1, while "5060" passes unchanged; the HTTPS port below is handled
            // the same way.
            int.TryParse(AppSettings.Default.StarfacePort, out port);
            port = port < 1 ? 1 : port;

            int httpsPort;
            int.TryParse(AppSettings.Default.HttpsPort, out httpsPort);
            httpsPort = httpsPort < 1 ? 1 : httpsPort;

            // Spaces are stripped from the product name before it is passed along with the
            // application key.
            StarfaceController.PrepareConnection(AppSettings.Default.StarfaceAddress, port, AppSettings.Default.StarfaceLogin, AppSettings.Default.StarfacePassword, Application.ProductName.Replace(" ", String.Empty), ApplicationPresharedKey, httpsPort, AppSettings.Default.DialPrefix);
            try
            {
                NotifyUserInfo("Verbindung zur STARFACE wird aufgebaut...");
                StarfaceController.OpenConnection();
            }
            catch (StarfaceConnectionException)
            {
                NotifyUserError("Verbindung zur STARFACE derzeit nicht möglich. Bitte prüfen Sie Ihre STARFACE-Zugangsdaten in den Einstellungen.");
            }
            catch (StarfaceConnectionUnlicensedException)
            {
                NotifyUserError("Die Verbindung zur STARFACE ist nicht lizensiert. Bitte kaufen Sie weitere Lizenzen, um das Produkt an mehr Arbeitsplätzen einzusetzen.");
            }
        }

        private void OpenDatevConnection()
        {
            try
            {
                DatevController.OpenConnections();
            }
            catch (Exception e)
            {
                // Any error while opening the DatevController connections is shown as a plain
                // message box owned by this form, after which the start thread ends normally.
                Program.InvokeIfRequired(this, () => MessageBox.Show(this, e.Message));
            }
        }

        private void ConnectionStateUpdate(object sender, ConnectionEventArgs e)
        {
            // A connect event always resets the flag, so the next disconnect warns again.
            // Consecutive disconnect events after the first return early without touching the
            // icon.
            if (e.State)
            {
                Program.InvokeIfRequired(this, () => TrayIcon.Icon = Resources.Logo_64_641);
                NotifyUserInfo("Die Verbindung zur STARFACE wurde aufgebaut.");
                UserKnowsAboutBadConnection = false;
            }
            else
            {
                if (UserKnowsAboutBadConnection)
                    return;
                Program.InvokeIfRequired(this, () => TrayIcon.Icon = Resources.Logo_32_32_grey);
                NotifyUserWarning("Die Verbindung zur STARFACE ist unterbrochen. Es wird automatisch versucht, die Verbindung wieder herzustellen.");
                UserKnowsAboutBadConnection = true;
            }
        }

        #region CallHandler

        private void CallEventHandler(object sender, CallEvent e)
        {
            Call currentCall;
            // UpdateOrInsert merges the event into a stored Call. An InvalidOperationException
            // drops the event without any notice.
            CallService callService = new CallService(AppSettings.Default.ResetCallTimeOnTransfer);
            try
            {
                currentCall = callService.UpdateOrInsert(e);
            }
            catch (InvalidOperationException)
            {
                return;
            }

            if (AppSettings.Default.IgnoreInternalCalls && currentCall.IsInternal)
                return;

            // A single candidate is taken as is. With several candidates, the only Datev-sourced
            // one is taken when PrioritizeSdd is set; otherwise Contact is left unchanged.
            if (currentCall.PossibleContacts.Count == 1)
            {
                currentCall.Contact = currentCall.PossibleContacts.First();
            }
            else
            {
                var datevContacts = currentCall.PossibleContacts.FindAll(o => o.Source.Equals(CallDataSource.Datev));
                if (datevContacts.Count() == 1 && AppSettings.Default.PrioritizeSdd)
                {
                    currentCall.Contact = datevContacts.First();
                }
            }

            // IsTransmitted is set only after SendCallInfo succeeds. A DatevConnectionException
            // leaves it false, so a later event for the same call is evaluated again.
            if (NeedsCallTransmitToDatev(currentCall))
            {
                try
                {
                    DatevController.SendCallInfo(currentCall);
                    currentCall.IsTransmitted = true;
                }
                catch (DatevConnectionException) {}
            }

            if (!currentCall.WasShownToUser)
            {
                // With OpenCallWindowOnAnswer set, an unanswered call returns here before
                // subscribers are notified and stays unshown. A later event with Success set then
                // shows it.
                if(AppSettings.Default.OpenCallWindowOnAnswer && !currentCall.Success)
                {
                    return;
                }
                currentCall.WasShownToUser = true;
                // Without OpenCallWindow, the call is only announced by a balloon and kept in
                // LastCall for a click. With it, a CallWindow opens right away on the UI thread.
                if (!AppSettings.Default.OpenCallWindow)
                {
                    LastCall = currentCall;
                    NotifyUserAboutCall(currentCall);
                }
                else
                {
                    Program.InvokeIfRequired(this, () => newCallWindow(currentCall));
                }
            }
            if (AlertCallSubscribers != null)
                AlertCallSubscribers(currentCall);
        }
        
        private void CallIdChangedEventHandler(object sender, CallIdChangedEvent e)
        {
            CallRepository.Instance.UpdateCallId(e.OldId, e.NewId);
        }

        private Boolean NeedsCallTransmitToDatev(Call call)
        {
            // Once a call has been transmitted, every later event for it is sent again regardless
            // of the filters. Otherwise auto-send must be on and each enabled filter must pass.
            // Example: with auto-send on, answered-only on and Success false, the result is false.
            if (call.IsTransmitted)
                return true;
            if (!AppSettings.Default.AutoSendCallToDatev)
                return false;
            if (AppSettings.Default.AutoSendCallOnlyOnSddMatch)
            {
                if (call.PossibleContacts.FindAll(o => o.Source.Equals(CallDataSource.Datev)).Count == 0)
                    return false;
            }
            if (AppSettings.Default.AutoSendCallOnlyOnExternal && call.IsInternal)
            {
                return false;
            }
            if (AppSettings.Default.AutoSendCallOnlyOnAnswered && !call.Success)
            {
                return false;
            }
            return true;
        }

        private void newCallWindow(Call thisCall)
        {
            CallWindow callWindow = new CallWindow(this, thisCall, AppSettings.Default.AllowSendingFromCallWindow);
            callWindow.Show();
        }

        /// <summary>
        /// Dial and drop requests from DatevController go straight to StarfaceController, together
        /// with the call ID that came with the request.
        /// </summary>
        private void DialFromDatev(object sender, DatevDialEventArgs e)
        {
            StarfaceController.Dial(e.CalledNumber, e.CallID);
        }

        private void DropFromDatev(object sender, DatevDialEventArgs e)
        {
            StarfaceController.Drop(e.CallID);
        }

        public void AddCallSubscriber(CallSubscribers callSubscriber)
        {
            AlertCallSubscribers += callSubscriber;
        }

        public void RemoveCallSubscriber(CallSubscribers callSubscriber)
        {
            AlertCallSubscribers -= callSubscriber;
        }

        #endregion

        private void NotifyUserInfo(string text)
        {
            // These notifiers wrap their UI work in InvokeIfRequired because they are called from
            // the start thread and from controller events.
            Program.InvokeIfRequired(this, () => TrayIcon.ShowBalloonTip(5, String.Format("{0} - Information", Application.ProductName), text, ToolTipIcon.Info));
        }

        private void NotifyUserWarning(string text)
        {
            Program.InvokeIfRequired(this, () => TrayIcon.ShowBalloonTip(5, String.Format("{0} - Warnung", Application.ProductName), text, ToolTipIcon.Warning));
        }

        private void NotifyUserError(string text)
        {
            Program.InvokeIfRequired(this, () => MessageBox.Show(text, String.Format("{0} - Fehler", Application.ProductName), MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        private void NotifyUserAboutCall(Call c)
        {
            string title = c.Direction.Equals(CallDirection.Incoming) ? "Eingehender Anruf" : "Ausgehender Anruf";
            // Falls back to the bare number when there is no contact or its name is null or empty.
            // Otherwise the text reads "Name (number)".
            string contactString = c.Contact == null || c.Contact.Name == null || c.Contact.Name.Equals(string.Empty) ? c.Number.ToString() : string.Format("{0} ({1})", c.Contact.Name, c.Number);
            string message = String.Format("Klicken Sie hier, um zu diesem Gespräch mit {0} das Gesprächs- und Notizfenster zu öffnen.", contactString);

            Program.InvokeIfRequired(this, () => TrayIcon.ShowBalloonTip(5, title, message, ToolTipIcon.Info));
        }

        #region Events Menu

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quit();
        }

        private void Quit()
        {
            TrayIcon.Visible = false;
            Close();
        }

        private void hilfeInfoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Program.InvokeIfRequired(this, () => ShowInfo());
        }

        private void ShowInfo()
        {
            Info info = new Info();
            info.ShowDialog();
            info.Dispose();
        }

        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.InvokeIfRequired(this, () => ShowSettings());
        }

        private void ShowSettings()
        {
            Settings settings = new Settings();
            if (settings.ShowDialog() == DialogResult.OK)
            {
                OpenStarfaceConnection();
            }
            settings.Dispose();
        }

        #endregion

        private void OpenCallWindowFromBalloon(object sender, EventArgs e)
        {
            if (LastCall == null)
                return;
            Program.InvokeIfRequired(this, () => newCallWindow(LastCall));
            LastCall = null;
        }
        
        #region Events Form

        private void StartSplash_Shown(object sender, EventArgs e)
        {
            // The splash stays visible for five seconds, blocking the UI thread, then hides. The
            // form lives on behind the tray icon.
            Thread.Sleep(5000);
            this.Hide();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Both connections close whenever the form closes, including through Quit and the
            // startup error path.
            StarfaceController.CloseConnection();
            DatevController.CloseConnections();
        }

        #endregion
    }
}
