using System;
using System.Windows.Forms;

namespace DatevConnector.GUI
{
    /// <summary>
    /// The Hilfe/Info dialog: product, version and support contact.
    /// </summary>
    public partial class Info : Form
    {
        public Info()
        {
            InitializeComponent();
            L_Product.Text = Application.ProductName;
            L_Version.Text = String.Format("Version {0}", Application.ProductVersion);
        }
    }
}
