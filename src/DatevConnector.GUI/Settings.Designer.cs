namespace DatevConnector.GUI
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.panel2 = new System.Windows.Forms.Panel();
            this.GB_GeneralSettings = new System.Windows.Forms.GroupBox();
            this.CB_Autostart = new System.Windows.Forms.CheckBox();
            this.GB_Datev = new System.Windows.Forms.GroupBox();
            this.CB_OpenCallWindowOnAnswer = new System.Windows.Forms.CheckBox();
            this.CB_AllowSending = new System.Windows.Forms.CheckBox();
            this.CB_ResetCallTimeOnTransfer = new System.Windows.Forms.CheckBox();
            this.CB_OpenCallWindow = new System.Windows.Forms.CheckBox();
            this.CB_IgnoreInternalCalls = new System.Windows.Forms.CheckBox();
            this.CB_PrioritizeSdd = new System.Windows.Forms.CheckBox();
            this.CB_OnlyFinishedCalls = new System.Windows.Forms.CheckBox();
            this.CB_OnlyExternalCalls = new System.Windows.Forms.CheckBox();
            this.CB_OnlyOnSdd = new System.Windows.Forms.CheckBox();
            this.CB_AutoKlick = new System.Windows.Forms.CheckBox();
            this.GB_Starface = new System.Windows.Forms.GroupBox();
            this.TB_DialPrefix = new System.Windows.Forms.TextBox();
            this.L_DialPrefix = new System.Windows.Forms.Label();
            this.TB_PortHttps = new System.Windows.Forms.TextBox();
            this.L_PortHttps = new System.Windows.Forms.Label();
            this.TB_CountryPrefix = new System.Windows.Forms.TextBox();
            this.L_CountryPrefix = new System.Windows.Forms.Label();
            this.TB_Password = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_Login = new System.Windows.Forms.TextBox();
            this.L_Login = new System.Windows.Forms.Label();
            this.TB_Port = new System.Windows.Forms.TextBox();
            this.L_Port = new System.Windows.Forms.Label();
            this.L_Adresse = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.L_T_Starface = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.B_Abort = new System.Windows.Forms.Button();
            this.B_Save = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.GB_GeneralSettings.SuspendLayout();
            this.GB_Datev.SuspendLayout();
            this.GB_Starface.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.GB_GeneralSettings);
            this.panel2.Controls.Add(this.GB_Datev);
            this.panel2.Controls.Add(this.GB_Starface);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(595, 392);
            this.panel2.TabIndex = 2;
            // 
            // GB_GeneralSettings
            // 
            this.GB_GeneralSettings.Controls.Add(this.CB_Autostart);
            this.GB_GeneralSettings.Location = new System.Drawing.Point(7, 293);
            this.GB_GeneralSettings.Name = "GB_GeneralSettings";
            this.GB_GeneralSettings.Size = new System.Drawing.Size(583, 64);
            this.GB_GeneralSettings.TabIndex = 2;
            this.GB_GeneralSettings.TabStop = false;
            this.GB_GeneralSettings.Text = "Allgemeine Einstellungen";
            // 
            // CB_Autostart
            // 
            this.CB_Autostart.AutoSize = true;
            this.CB_Autostart.Location = new System.Drawing.Point(5, 20);
            this.CB_Autostart.Name = "CB_Autostart";
            this.CB_Autostart.Size = new System.Drawing.Size(346, 17);
            this.CB_Autostart.TabIndex = 20;
            this.CB_Autostart.Text = "DATEV Connector for STARFACE automatisch mit Windows starten";
            this.CB_Autostart.UseVisualStyleBackColor = true;
            // 
            // GB_Datev
            // 
            this.GB_Datev.Controls.Add(this.CB_OpenCallWindowOnAnswer);
            this.GB_Datev.Controls.Add(this.CB_AllowSending);
            this.GB_Datev.Controls.Add(this.CB_ResetCallTimeOnTransfer);
            this.GB_Datev.Controls.Add(this.CB_OpenCallWindow);
            this.GB_Datev.Controls.Add(this.CB_IgnoreInternalCalls);
            this.GB_Datev.Controls.Add(this.CB_PrioritizeSdd);
            this.GB_Datev.Controls.Add(this.CB_OnlyFinishedCalls);
            this.GB_Datev.Controls.Add(this.CB_OnlyExternalCalls);
            this.GB_Datev.Controls.Add(this.CB_OnlyOnSdd);
            this.GB_Datev.Controls.Add(this.CB_AutoKlick);
            this.GB_Datev.Location = new System.Drawing.Point(301, 6);
            this.GB_Datev.Name = "GB_Datev";
            this.GB_Datev.Size = new System.Drawing.Size(289, 280);
            this.GB_Datev.TabIndex = 1;
            this.GB_Datev.TabStop = false;
            this.GB_Datev.Text = "Einstellungen zu Anrufdaten";
            // 
            // CB_OpenCallWindowOnAnswer
            // 
            this.CB_OpenCallWindowOnAnswer.AutoSize = true;
            this.CB_OpenCallWindowOnAnswer.Checked = global::DatevConnector.GUI.Properties.Settings.Default.OpenCallWindowOnAnswer;
            this.CB_OpenCallWindowOnAnswer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "OpenCallWindowOnAnswer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_OpenCallWindowOnAnswer.Location = new System.Drawing.Point(32, 164);
            this.CB_OpenCallWindowOnAnswer.Name = "CB_OpenCallWindowOnAnswer";
            this.CB_OpenCallWindowOnAnswer.Size = new System.Drawing.Size(218, 17);
            this.CB_OpenCallWindowOnAnswer.TabIndex = 15;
            this.CB_OpenCallWindowOnAnswer.Text = "Nicht vor der Gesprächsannahme öffnen";
            this.CB_OpenCallWindowOnAnswer.UseVisualStyleBackColor = true;
            // 
            // CB_AllowSending
            // 
            this.CB_AllowSending.AutoSize = true;
            this.CB_AllowSending.Checked = global::DatevConnector.GUI.Properties.Settings.Default.AllowSendingFromCallWindow;
            this.CB_AllowSending.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_AllowSending.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "AllowSendingFromCallWindow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_AllowSending.Location = new System.Drawing.Point(32, 187);
            this.CB_AllowSending.Name = "CB_AllowSending";
            this.CB_AllowSending.Size = new System.Drawing.Size(212, 17);
            this.CB_AllowSending.TabIndex = 16;
            this.CB_AllowSending.Text = "Manuelles Senden an DATEV erlauben";
            this.CB_AllowSending.UseVisualStyleBackColor = true;
            // 
            // CB_ResetCallTimeOnTransfer
            // 
            this.CB_ResetCallTimeOnTransfer.AutoSize = true;
            this.CB_ResetCallTimeOnTransfer.Checked = global::DatevConnector.GUI.Properties.Settings.Default.ResetCallTimeOnTransfer;
            this.CB_ResetCallTimeOnTransfer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "ResetCallTimeOnTransfer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_ResetCallTimeOnTransfer.Location = new System.Drawing.Point(12, 254);
            this.CB_ResetCallTimeOnTransfer.Name = "CB_ResetCallTimeOnTransfer";
            this.CB_ResetCallTimeOnTransfer.Size = new System.Drawing.Size(205, 17);
            this.CB_ResetCallTimeOnTransfer.TabIndex = 19;
            this.CB_ResetCallTimeOnTransfer.Text = "Zeiterfassung bei Transfer neu starten";
            this.CB_ResetCallTimeOnTransfer.UseVisualStyleBackColor = true;
            // 
            // CB_OpenCallWindow
            // 
            this.CB_OpenCallWindow.AutoSize = true;
            this.CB_OpenCallWindow.Checked = global::DatevConnector.GUI.Properties.Settings.Default.OpenCallWindow;
            this.CB_OpenCallWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_OpenCallWindow.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "OpenCallWindow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_OpenCallWindow.Location = new System.Drawing.Point(12, 140);
            this.CB_OpenCallWindow.Name = "CB_OpenCallWindow";
            this.CB_OpenCallWindow.Size = new System.Drawing.Size(215, 17);
            this.CB_OpenCallWindow.TabIndex = 14;
            this.CB_OpenCallWindow.Text = "Anrufdialog für Gesprächsnotizen öffnen";
            this.CB_OpenCallWindow.UseVisualStyleBackColor = true;
            this.CB_OpenCallWindow.CheckedChanged += new System.EventHandler(this.CB_OpenCallWindow_CheckedChanged);
            // 
            // CB_IgnoreInternalCalls
            // 
            this.CB_IgnoreInternalCalls.AutoSize = true;
            this.CB_IgnoreInternalCalls.Checked = global::DatevConnector.GUI.Properties.Settings.Default.IgnoreInternalCalls;
            this.CB_IgnoreInternalCalls.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "IgnoreInternalCalls", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_IgnoreInternalCalls.Location = new System.Drawing.Point(32, 231);
            this.CB_IgnoreInternalCalls.Name = "CB_IgnoreInternalCalls";
            this.CB_IgnoreInternalCalls.Size = new System.Drawing.Size(142, 17);
            this.CB_IgnoreInternalCalls.TabIndex = 18;
            this.CB_IgnoreInternalCalls.Text = "Interne Anrufe ignorieren";
            this.CB_IgnoreInternalCalls.UseVisualStyleBackColor = true;
            // 
            // CB_PrioritizeSdd
            // 
            this.CB_PrioritizeSdd.AutoSize = true;
            this.CB_PrioritizeSdd.Checked = global::DatevConnector.GUI.Properties.Settings.Default.PrioritizeSdd;
            this.CB_PrioritizeSdd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_PrioritizeSdd.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "PrioritizeSdd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_PrioritizeSdd.Location = new System.Drawing.Point(32, 210);
            this.CB_PrioritizeSdd.Name = "CB_PrioritizeSdd";
            this.CB_PrioritizeSdd.Size = new System.Drawing.Size(192, 17);
            this.CB_PrioritizeSdd.TabIndex = 17;
            this.CB_PrioritizeSdd.Text = "Treffer aus Stammdaten priorisieren";
            this.CB_PrioritizeSdd.UseVisualStyleBackColor = true;
            // 
            // CB_OnlyFinishedCalls
            // 
            this.CB_OnlyFinishedCalls.AutoSize = true;
            this.CB_OnlyFinishedCalls.Checked = global::DatevConnector.GUI.Properties.Settings.Default.AutoSendCallOnlyOnAnswered;
            this.CB_OnlyFinishedCalls.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "AutoSendCallOnlyOnAnswered", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_OnlyFinishedCalls.Location = new System.Drawing.Point(32, 94);
            this.CB_OnlyFinishedCalls.Name = "CB_OnlyFinishedCalls";
            this.CB_OnlyFinishedCalls.Size = new System.Drawing.Size(164, 17);
            this.CB_OnlyFinishedCalls.TabIndex = 12;
            this.CB_OnlyFinishedCalls.Text = "Nur bei erfolgreichen Anrufen";
            this.CB_OnlyFinishedCalls.UseVisualStyleBackColor = true;
            // 
            // CB_OnlyExternalCalls
            // 
            this.CB_OnlyExternalCalls.AutoSize = true;
            this.CB_OnlyExternalCalls.Checked = global::DatevConnector.GUI.Properties.Settings.Default.AutoSendCallOnlyOnExternal;
            this.CB_OnlyExternalCalls.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "AutoSendCallOnlyOnExternal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_OnlyExternalCalls.Location = new System.Drawing.Point(32, 70);
            this.CB_OnlyExternalCalls.Name = "CB_OnlyExternalCalls";
            this.CB_OnlyExternalCalls.Size = new System.Drawing.Size(144, 17);
            this.CB_OnlyExternalCalls.TabIndex = 11;
            this.CB_OnlyExternalCalls.Text = "Nur bei externen Anrufen";
            this.CB_OnlyExternalCalls.UseVisualStyleBackColor = true;
            // 
            // CB_OnlyOnSdd
            // 
            this.CB_OnlyOnSdd.AutoSize = true;
            this.CB_OnlyOnSdd.Checked = global::DatevConnector.GUI.Properties.Settings.Default.AutoSendCallOnlyOnSddMatch;
            this.CB_OnlyOnSdd.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "AutoSendCallOnlyOnSddMatch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_OnlyOnSdd.Location = new System.Drawing.Point(32, 46);
            this.CB_OnlyOnSdd.Name = "CB_OnlyOnSdd";
            this.CB_OnlyOnSdd.Size = new System.Drawing.Size(206, 17);
            this.CB_OnlyOnSdd.TabIndex = 10;
            this.CB_OnlyOnSdd.Text = "Nur bei Treffer in DATEV Stammdaten";
            this.CB_OnlyOnSdd.UseVisualStyleBackColor = true;
            // 
            // CB_AutoKlick
            // 
            this.CB_AutoKlick.AutoSize = true;
            this.CB_AutoKlick.Checked = global::DatevConnector.GUI.Properties.Settings.Default.AutoSendCallToDatev;
            this.CB_AutoKlick.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_AutoKlick.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DatevConnector.GUI.Properties.Settings.Default, "AutoSendCallToDatev", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CB_AutoKlick.Location = new System.Drawing.Point(12, 22);
            this.CB_AutoKlick.Name = "CB_AutoKlick";
            this.CB_AutoKlick.Size = new System.Drawing.Size(225, 17);
            this.CB_AutoKlick.TabIndex = 9;
            this.CB_AutoKlick.Text = "Anrufe automatisch an DATEV übertragen";
            this.CB_AutoKlick.UseVisualStyleBackColor = true;
            this.CB_AutoKlick.CheckedChanged += new System.EventHandler(this.CB_AutoKlick_CheckedChanged);
            // 
            // GB_Starface
            // 
            this.GB_Starface.Controls.Add(this.TB_DialPrefix);
            this.GB_Starface.Controls.Add(this.L_DialPrefix);
            this.GB_Starface.Controls.Add(this.TB_PortHttps);
            this.GB_Starface.Controls.Add(this.L_PortHttps);
            this.GB_Starface.Controls.Add(this.TB_CountryPrefix);
            this.GB_Starface.Controls.Add(this.L_CountryPrefix);
            this.GB_Starface.Controls.Add(this.TB_Password);
            this.GB_Starface.Controls.Add(this.label1);
            this.GB_Starface.Controls.Add(this.TB_Login);
            this.GB_Starface.Controls.Add(this.L_Login);
            this.GB_Starface.Controls.Add(this.TB_Port);
            this.GB_Starface.Controls.Add(this.L_Port);
            this.GB_Starface.Controls.Add(this.L_Adresse);
            this.GB_Starface.Controls.Add(this.textBox1);
            this.GB_Starface.Controls.Add(this.L_T_Starface);
            this.GB_Starface.Location = new System.Drawing.Point(6, 6);
            this.GB_Starface.Name = "GB_Starface";
            this.GB_Starface.Size = new System.Drawing.Size(289, 280);
            this.GB_Starface.TabIndex = 0;
            this.GB_Starface.TabStop = false;
            this.GB_Starface.Text = "Verbindungseinstellungen";
            // 
            // TB_DialPrefix
            // 
            this.TB_DialPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "DialPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_DialPrefix.Location = new System.Drawing.Point(204, 253);
            this.TB_DialPrefix.MaxLength = 1;
            this.TB_DialPrefix.Name = "TB_DialPrefix";
            this.TB_DialPrefix.Size = new System.Drawing.Size(45, 20);
            this.TB_DialPrefix.TabIndex = 8;
            this.TB_DialPrefix.Text = global::DatevConnector.GUI.Properties.Settings.Default.DialPrefix;
            this.TB_DialPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // L_DialPrefix
            // 
            this.L_DialPrefix.AutoSize = true;
            this.L_DialPrefix.Location = new System.Drawing.Point(201, 236);
            this.L_DialPrefix.Name = "L_DialPrefix";
            this.L_DialPrefix.Size = new System.Drawing.Size(65, 13);
            this.L_DialPrefix.TabIndex = 12;
            this.L_DialPrefix.Text = "Amtsholung:";
            // 
            // TB_PortHttps
            // 
            this.TB_PortHttps.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "HttpsPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_PortHttps.Location = new System.Drawing.Point(204, 108);
            this.TB_PortHttps.Name = "TB_PortHttps";
            this.TB_PortHttps.Size = new System.Drawing.Size(58, 20);
            this.TB_PortHttps.TabIndex = 4;
            this.TB_PortHttps.Text = global::DatevConnector.GUI.Properties.Settings.Default.HttpsPort;
            // 
            // L_PortHttps
            // 
            this.L_PortHttps.AutoSize = true;
            this.L_PortHttps.Location = new System.Drawing.Point(201, 92);
            this.L_PortHttps.Name = "L_PortHttps";
            this.L_PortHttps.Size = new System.Drawing.Size(61, 13);
            this.L_PortHttps.TabIndex = 10;
            this.L_PortHttps.Text = "Port (https):";
            // 
            // TB_CountryPrefix
            // 
            this.TB_CountryPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "CountryPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_CountryPrefix.Location = new System.Drawing.Point(7, 253);
            this.TB_CountryPrefix.Name = "TB_CountryPrefix";
            this.TB_CountryPrefix.Size = new System.Drawing.Size(45, 20);
            this.TB_CountryPrefix.TabIndex = 7;
            this.TB_CountryPrefix.Text = global::DatevConnector.GUI.Properties.Settings.Default.CountryPrefix;
            this.TB_CountryPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // L_CountryPrefix
            // 
            this.L_CountryPrefix.AutoSize = true;
            this.L_CountryPrefix.Location = new System.Drawing.Point(3, 236);
            this.L_CountryPrefix.Name = "L_CountryPrefix";
            this.L_CountryPrefix.Size = new System.Drawing.Size(82, 13);
            this.L_CountryPrefix.TabIndex = 0;
            this.L_CountryPrefix.Text = "Landesvorwahl:";
            // 
            // TB_Password
            // 
            this.TB_Password.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "StarfacePassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_Password.Location = new System.Drawing.Point(6, 159);
            this.TB_Password.Name = "TB_Password";
            this.TB_Password.Size = new System.Drawing.Size(127, 20);
            this.TB_Password.TabIndex = 5;
            this.TB_Password.Text = global::DatevConnector.GUI.Properties.Settings.Default.StarfacePassword;
            this.TB_Password.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Ihr Passwort:";
            // 
            // TB_Login
            // 
            this.TB_Login.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "StarfaceLogin", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_Login.Location = new System.Drawing.Point(6, 107);
            this.TB_Login.Name = "TB_Login";
            this.TB_Login.Size = new System.Drawing.Size(127, 20);
            this.TB_Login.TabIndex = 3;
            this.TB_Login.Text = global::DatevConnector.GUI.Properties.Settings.Default.StarfaceLogin;
            // 
            // L_Login
            // 
            this.L_Login.AutoSize = true;
            this.L_Login.Location = new System.Drawing.Point(3, 92);
            this.L_Login.Name = "L_Login";
            this.L_Login.Size = new System.Drawing.Size(130, 13);
            this.L_Login.TabIndex = 5;
            this.L_Login.Text = "Ihre STARFACE-Login-ID:";
            // 
            // TB_Port
            // 
            this.TB_Port.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "StarfacePort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TB_Port.Location = new System.Drawing.Point(204, 58);
            this.TB_Port.Name = "TB_Port";
            this.TB_Port.Size = new System.Drawing.Size(58, 20);
            this.TB_Port.TabIndex = 2;
            this.TB_Port.Text = global::DatevConnector.GUI.Properties.Settings.Default.StarfacePort;
            // 
            // L_Port
            // 
            this.L_Port.AutoSize = true;
            this.L_Port.Location = new System.Drawing.Point(201, 42);
            this.L_Port.Name = "L_Port";
            this.L_Port.Size = new System.Drawing.Size(63, 13);
            this.L_Port.TabIndex = 3;
            this.L_Port.Text = "Port (xmpp):";
            // 
            // L_Adresse
            // 
            this.L_Adresse.AutoSize = true;
            this.L_Adresse.Location = new System.Drawing.Point(4, 43);
            this.L_Adresse.Name = "L_Adresse";
            this.L_Adresse.Size = new System.Drawing.Size(48, 13);
            this.L_Adresse.TabIndex = 2;
            this.L_Adresse.Text = "Adresse:";
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::DatevConnector.GUI.Properties.Settings.Default, "StarfaceAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBox1.Location = new System.Drawing.Point(6, 59);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(186, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = global::DatevConnector.GUI.Properties.Settings.Default.StarfaceAddress;
            // 
            // L_T_Starface
            // 
            this.L_T_Starface.AutoSize = true;
            this.L_T_Starface.Location = new System.Drawing.Point(3, 20);
            this.L_T_Starface.Name = "L_T_Starface";
            this.L_T_Starface.Size = new System.Drawing.Size(284, 13);
            this.L_T_Starface.TabIndex = 0;
            this.L_T_Starface.Text = "Geben Sie bitte die Zugangsdaten zu Ihrer STARFACE an.";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.B_Abort);
            this.panel3.Controls.Add(this.B_Save);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 401);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(595, 29);
            this.panel3.TabIndex = 3;
            // 
            // B_Abort
            // 
            this.B_Abort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.B_Abort.Location = new System.Drawing.Point(469, 3);
            this.B_Abort.Name = "B_Abort";
            this.B_Abort.Size = new System.Drawing.Size(75, 23);
            this.B_Abort.TabIndex = 21;
            this.B_Abort.Text = "Abbrechen";
            this.B_Abort.UseVisualStyleBackColor = true;
            this.B_Abort.Click += new System.EventHandler(this.B_Abort_Click);
            // 
            // B_Save
            // 
            this.B_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.B_Save.Location = new System.Drawing.Point(388, 3);
            this.B_Save.Name = "B_Save";
            this.B_Save.Size = new System.Drawing.Size(75, 23);
            this.B_Save.TabIndex = 0;
            this.B_Save.Text = "Speichern";
            this.B_Save.UseVisualStyleBackColor = true;
            this.B_Save.Click += new System.EventHandler(this.B_Save_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(560, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 34);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(282, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "DATEV Connector for STARFACE";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(595, 38);
            this.panel1.TabIndex = 1;
            // 
            // Settings
            // 
            this.AcceptButton = this.B_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.B_Abort;
            this.ClientSize = new System.Drawing.Size(595, 430);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.Text = "DATEV Connector for STARFACE - Einstellungen";
            this.panel2.ResumeLayout(false);
            this.GB_GeneralSettings.ResumeLayout(false);
            this.GB_GeneralSettings.PerformLayout();
            this.GB_Datev.ResumeLayout(false);
            this.GB_Datev.PerformLayout();
            this.GB_Starface.ResumeLayout(false);
            this.GB_Starface.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox GB_Starface;
        private System.Windows.Forms.GroupBox GB_Datev;
        private System.Windows.Forms.CheckBox CB_OnlyFinishedCalls;
        private System.Windows.Forms.CheckBox CB_OnlyExternalCalls;
        private System.Windows.Forms.CheckBox CB_OnlyOnSdd;
        private System.Windows.Forms.CheckBox CB_AutoKlick;
        private System.Windows.Forms.CheckBox CB_PrioritizeSdd;
        private System.Windows.Forms.TextBox TB_Password;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_Login;
        private System.Windows.Forms.Label L_Login;
        private System.Windows.Forms.TextBox TB_Port;
        private System.Windows.Forms.Label L_Port;
        private System.Windows.Forms.Label L_Adresse;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label L_T_Starface;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button B_Abort;
        private System.Windows.Forms.Button B_Save;
        private System.Windows.Forms.TextBox TB_CountryPrefix;
        private System.Windows.Forms.Label L_CountryPrefix;
        private System.Windows.Forms.CheckBox CB_IgnoreInternalCalls;
        private System.Windows.Forms.CheckBox CB_OpenCallWindow;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox GB_GeneralSettings;
        private System.Windows.Forms.CheckBox CB_Autostart;
        private System.Windows.Forms.TextBox TB_PortHttps;
        private System.Windows.Forms.Label L_PortHttps;
        private System.Windows.Forms.CheckBox CB_ResetCallTimeOnTransfer;
        private System.Windows.Forms.TextBox TB_DialPrefix;
        private System.Windows.Forms.Label L_DialPrefix;
        private System.Windows.Forms.CheckBox CB_AllowSending;
        private System.Windows.Forms.CheckBox CB_OpenCallWindowOnAnswer;
    }
}
