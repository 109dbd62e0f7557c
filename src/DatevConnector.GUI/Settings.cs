/*
 * Runs a settings dialog whose controls are bound to the application's settings object, so each
 * edit changes those settings at once. The buttons decide what happens to the edits: Save persists
 * them and Abort reloads the stored values to discard them. Autostart is kept apart through the
 * registry service. It is read on construction and written only after a successful save. Two
 * parent checkboxes enable or disable their dependent options.
 */
using System;
using System.Windows.Forms;
using DatevConnector.Domain;

namespace DatevConnector.GUI
{
    public partial class Settings : Form
    {
        private DatevConnector.Service.RegistryService rs;

        public Settings()
        {
            InitializeComponent();

            // Runs the change handlers once so the dependent checkboxes start enabled or disabled
            // to match the loaded values. The handlers ignore their arguments, so passing nulls
            // works.
            SetStateOfDependentCBs();

            rs = new DatevConnector.Service.RegistryService(Application.ProductName, Application.ExecutablePath);

            CB_Autostart.Checked = rs.Autostart;
        }

        private void SetStateOfDependentCBs()
        {
            CB_AutoKlick_CheckedChanged(null, null);            
            CB_OpenCallWindow_CheckedChanged(null, null);
        }

        private void CB_AutoKlick_CheckedChanged(object sender, EventArgs e)
        {
            CB_OnlyFinishedCalls.Enabled = CB_OnlyExternalCalls.Enabled = CB_OnlyOnSdd.Enabled = CB_AutoKlick.Checked;
        }

        private void CB_OpenCallWindow_CheckedChanged(object sender, EventArgs e)
        {
            CB_PrioritizeSdd.Enabled = CB_IgnoreInternalCalls.Enabled = CB_OpenCallWindowOnAnswer.Enabled = CB_AllowSending.Enabled = CB_OpenCallWindow.Checked;
        }

        private void B_Abort_Click(object sender, EventArgs e)
        {
            // The bound controls already wrote the edits into the settings, and reloading discards
            // them.
            DatevConnector.GUI.Properties.Settings.Default.Reload();

            Close();
        }

        private void B_Save_Click(object sender, EventArgs e)
        {
            try
            {
                Properties.Settings.Default.Save();
            }
            catch (System.UnauthorizedAccessException)
            {
                MessageBox.Show(
                    "Die Einstellungen konnten nicht gespeichert werden."
                    + " Bitte prüfen Sie, ob ausreichende Rechte vergeben sind."
                    , String.Format("{0} - Fehler", Application.ProductName)
                    , MessageBoxButtons.OK, MessageBoxIcon.Hand
                );

                // Returning skips the country code and autostart updates after a failed save.
                return;
            }

            if (!DatevConnector.GUI.Properties.Settings.Default.CountryPrefix.Equals(string.Empty))
            {
                PhoneNumber.countryCode = DatevConnector.GUI.Properties.Settings.Default.CountryPrefix;
            }

            rs.Autostart = CB_Autostart.Checked;

            this.Close();
        }
    }
}
