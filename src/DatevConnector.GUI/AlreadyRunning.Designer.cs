namespace DatevConnector.GUI
{
    partial class AlreadyRunning
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label L_Message;
        private System.Windows.Forms.Button B_OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.L_Message = new System.Windows.Forms.Label();
            this.B_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // L_Message
            // 
            this.L_Message.Location = new System.Drawing.Point(12, 12);
            this.L_Message.Name = "L_Message";
            this.L_Message.Size = new System.Drawing.Size(360, 40);
            this.L_Message.Text = "Der DATEV Connector for STARFACE läuft bereits. Sie finden ihn im Infobereich der Taskleiste.";
            // 
            // B_OK
            // 
            this.B_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.B_OK.Location = new System.Drawing.Point(297, 60);
            this.B_OK.Name = "B_OK";
            this.B_OK.Size = new System.Drawing.Size(75, 23);
            this.B_OK.TabIndex = 0;
            this.B_OK.Text = "OK";
            this.B_OK.UseVisualStyleBackColor = true;
            this.B_OK.Click += new System.EventHandler(this.B_OK_Click);
            // 
            // AlreadyRunning
            // 
            this.AcceptButton = this.B_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(384, 95);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.L_Message, this.B_OK });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DatevConnector.GUI.Properties.Resources.Logo_64_641;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlreadyRunning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DATEV Connector for STARFACE";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
