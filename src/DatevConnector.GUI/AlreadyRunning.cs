using System.Windows.Forms;

namespace DatevConnector.GUI
{
    /// <summary>
    /// Shown by a second start; closing it ends that start.
    /// </summary>
    public partial class AlreadyRunning : Form
    {
        public AlreadyRunning()
        {
            InitializeComponent();
        }

        private void B_OK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
