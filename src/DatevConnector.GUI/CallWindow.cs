using System;
using System.Windows.Forms;
using DatevConnector.Domain;
using DatevConnector.IDatev;

namespace DatevConnector.GUI
{
    /// <summary>
    /// Shows one call, lets the user pick its contact and write a note, and sends it to DATEV when
    /// allowed; follows the call's updates while open.
    /// </summary>
    public partial class CallWindow : Form
    {
        private readonly StartSplash startSplash;
        private readonly Call call;

        public CallWindow(StartSplash startSplash, Call call, bool allowSending)
        {
            InitializeComponent();
            this.startSplash = startSplash;
            this.call = call;
            B_Send.Enabled = allowSending;
            CB_Contact.Items.AddRange(call.PossibleContacts.ToArray());
            CB_Contact.SelectedItem = call.Contact;
            TB_Note.Text = call.Note;
            ShowCall(call);
            startSplash.AddCallSubscriber(ShowCall);
        }

        private void ShowCall(Call c)
        {
            if (c != call)
                return;
            Program.InvokeIfRequired(this, () =>
            {
                L_Direction.Text = c.Direction.Equals(CallDirection.Incoming) ? "Eingehender Anruf" : "Ausgehender Anruf";
                L_Number.Text = "Nummer: " + c.Number;
                L_State.Text = "Status: " + (c.State == CallState.Offered ? "Klingelt" : c.State == CallState.Active ? "Verbunden" : "Beendet");
                L_Start.Text = "Beginn: " + c.Start.ToString("g");
                L_End.Text = "Ende: " + (c.State == CallState.Finished ? c.End.ToString("g") : "-");
            });
        }

        private void CB_Contact_SelectedIndexChanged(object sender, EventArgs e)
        {
            call.Contact = CB_Contact.SelectedItem as Contact;
        }

        private void TB_Note_TextChanged(object sender, EventArgs e)
        {
            call.Note = TB_Note.Text;
        }

        private void B_Send_Click(object sender, EventArgs e)
        {
            try
            {
                DatevController.SendCallInfo(call);
                call.IsTransmitted = true;
            }
            catch (DatevConnectionException)
            {
                MessageBox.Show("DATEV ist nicht erreichbar. Der Anruf konnte nicht übertragen werden.",
                    String.Format("{0} - Fehler", Application.ProductName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void B_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            startSplash.RemoveCallSubscriber(ShowCall);
            base.OnFormClosed(e);
        }
    }
}
