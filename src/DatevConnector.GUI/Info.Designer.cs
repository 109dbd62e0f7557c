namespace DatevConnector.GUI
{
    partial class Info
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label L_Product;
        private System.Windows.Forms.Label L_Version;
        private System.Windows.Forms.Label L_Support;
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.L_Product = new System.Windows.Forms.Label();
            this.L_Version = new System.Windows.Forms.Label();
            this.L_Support = new System.Windows.Forms.Label();
            this.B_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DatevConnector.GUI.Properties.Resources.Logo_64_64;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            // 
            // L_Product
            // 
            this.L_Product.AutoSize = true;
            this.L_Product.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.L_Product.Location = new System.Drawing.Point(90, 12);
            this.L_Product.Name = "L_Product";
            // 
            // L_Version
            // 
            this.L_Version.AutoSize = true;
            this.L_Version.Location = new System.Drawing.Point(91, 40);
            this.L_Version.Name = "L_Version";
            // 
            // L_Support
            // 
            this.L_Support.AutoSize = true;
            this.L_Support.Location = new System.Drawing.Point(91, 70);
            this.L_Support.Name = "L_Support";
            this.L_Support.Text = "Support:\n\nBeispielfirma\nsupport@beispielfirma.example\ntel +49 000 0000000";
            // 
            // B_OK
            // 
            this.B_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.B_OK.Location = new System.Drawing.Point(297, 156);
            this.B_OK.Name = "B_OK";
            this.B_OK.Size = new System.Drawing.Size(75, 23);
            this.B_OK.TabIndex = 0;
            this.B_OK.Text = "OK";
            this.B_OK.UseVisualStyleBackColor = true;
            // 
            // Info
            // 
            this.AcceptButton = this.B_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox1, this.L_Product, this.L_Version, this.L_Support, this.B_OK });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DatevConnector.GUI.Properties.Resources.Logo_64_641;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Info";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DATEV Connector for STARFACE - Hilfe/Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
