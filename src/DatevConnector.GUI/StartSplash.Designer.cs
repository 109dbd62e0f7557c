using System.Windows.Forms;

namespace DatevConnector.GUI
{
    partial class StartSplash
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.ContextMenuStrip CM_Menu;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator hilfeInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeInfoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartSplash));
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.CM_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeInfoToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.hilfeInfoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.CM_Menu;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "DATEV Connector for STARFACE";
            this.TrayIcon.Visible = true;
            // 
            // CM_Menu
            // 
            this.CM_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.einstellungenToolStripMenuItem, this.hilfeInfoToolStripMenuItem, this.hilfeInfoToolStripMenuItem1, this.beendenToolStripMenuItem });
            this.CM_Menu.Name = "CM_Menu";
            this.CM_Menu.Size = new System.Drawing.Size(146, 76);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // hilfeInfoToolStripMenuItem
            // 
            this.hilfeInfoToolStripMenuItem.Name = "hilfeInfoToolStripMenuItem";
            this.hilfeInfoToolStripMenuItem.Size = new System.Drawing.Size(142, 6);
            // 
            // hilfeInfoToolStripMenuItem1
            // 
            this.hilfeInfoToolStripMenuItem1.Name = "hilfeInfoToolStripMenuItem1";
            this.hilfeInfoToolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
            this.hilfeInfoToolStripMenuItem1.Text = "Hilfe/Info";
            this.hilfeInfoToolStripMenuItem1.Click += new System.EventHandler(this.hilfeInfoToolStripMenuItem1_Click);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // StartSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::DatevConnector.GUI.Properties.Resources.Splash_DATEV_Connector_2_0;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DATEV Connector for STARFACE";
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.StartSplash_Shown);
            this.CM_Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
