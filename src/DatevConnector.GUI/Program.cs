/*
 * Starts the tray application as a single instance. A named mutex keyed by the product name
 * decides whether the startup form or an already-running notice is shown, and stored settings are
 * migrated once before startup. Exceptions on the UI thread, and unhandled ones from any thread,
 * all reach one handler that shows an error dialog and then exits the application.
 * InvokeIfRequired is the helper the forms use to run code on the thread that owns a control.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using DatevConnector.GUI.Properties;
using AppSettings = DatevConnector.GUI.Properties.Settings;

namespace DatevConnector.GUI
{
    internal static class Program
    {
        /// <summary>
        /// Runs the action directly when already on the control's owning thread. Otherwise
        /// Control.Invoke marshals it there and blocks the calling thread until it finishes.
        /// </summary>
        public static void InvokeIfRequired(this Control control, MethodInvoker action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.Name = "oUI";

            Application.ThreadException    += CatchAllExceptionHandler;
            // CatchException makes Windows Forms send UI-thread exceptions to the ThreadException
            // handler above instead of showing its default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException
                                            += CatchAllUnhandledExceptionHandler;

            // The mutex is created already owned. createNew is false when another process holds a
            // mutex of the same name, so a second start only shows AlreadyRunning. The using block
            // keeps the mutex held for as long as Application.Run runs.
            using (Mutex mutex = new Mutex(true, Application.ProductName, out bool createNew))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (!createNew)
                {
                    Application.Run(new AlreadyRunning());
                }
                else
                {
                    if (AppSettings.Default.SettingsNeedUpgrade)
                    {
                        // Upgrade failures are swallowed. The finally block clears the flag and
                        // saves either way, so the upgrade is tried at most once.
                        try
                        {
                            AppSettings.Default.Upgrade();
                            AppSettings.Default.Reload();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            AppSettings.Default.SettingsNeedUpgrade = false;
                            AppSettings.Default.Save();
                        }
                    }
                    Application.Run(new StartSplash());
                }
            }
        }

        private static void ExceptionHandler(Exception e)
        {
            try
            {
                if (e == null)
                {
                    MessageBox.Show("Es ist ein unerwarteter Fehler aufgetreten.\n" +
                                    "Die Anwendung muss automatisch beendet werden, kann aber von Ihnen im Anschluss direkt neu gestartet werden.",
                                    "Unerwarteter Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Es ist ein unerwarteter Fehler aufgetreten.\n" + 
                                    "Die Anwendung muss automatisch beendet werden, kann aber von Ihnen im Anschluss direkt neu gestartet werden.\n" +
                                    "Wenn möglich, kontaktieren Sie bitte\n\n" +
                                    "Beispielfirma\nsupport@beispielfirma.example\ntel +49 000 0000000\n\n" + 
                                    "und geben Sie diese Fehlermeldung durch:\n\n" + 
                                    e.Message +
                                    e.StackTrace,
                                    "Unerwarteter Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Exit runs in finally, so the application ends even if showing the dialog throws.
                Application.Exit();
            }
        }

        private static void CatchAllUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // A failed cast to Exception lands in the catch, which shows the generic message
                // without details.
                ExceptionHandler((Exception)e.ExceptionObject);
            }
            catch (Exception)
            {
                ExceptionHandler(null);
            }
        }

        private static void CatchAllExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionHandler(e.Exception);
        }
    }
}
