namespace SimpleServerMonitor.Client.Dialogs
{
	internal sealed partial class AlertSettingsDialog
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertSettingsDialog));
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.Cancel = new DevExpress.XtraEditors.SimpleButton();
			this.emailAlertGroup = new DevExpress.XtraEditors.GroupControl();
			this.customize = new DevExpress.XtraEditors.SimpleButton();
			this.useSsl = new DevExpress.XtraEditors.CheckEdit();
			this.testButton = new DevExpress.XtraEditors.SimpleButton();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.usernameLabel = new System.Windows.Forms.Label();
			this.emailFromLabel = new System.Windows.Forms.Label();
			this.smtpPortLabel = new System.Windows.Forms.Label();
			this.smtpServerLabel = new System.Windows.Forms.Label();
			this.emailToLabel = new System.Windows.Forms.Label();
			this.password = new DevExpress.XtraEditors.TextEdit();
			this.username = new DevExpress.XtraEditors.TextEdit();
			this.enableEmailAlert = new DevExpress.XtraEditors.CheckEdit();
			this.smtpAuth = new DevExpress.XtraEditors.CheckEdit();
			this.smtpPort = new DevExpress.XtraEditors.TextEdit();
			this.emailFrom = new DevExpress.XtraEditors.TextEdit();
			this.smtpServer = new DevExpress.XtraEditors.TextEdit();
			this.emailTo = new DevExpress.XtraEditors.TextEdit();
			this.popupAlertGroup = new DevExpress.XtraEditors.GroupControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.timeout = new DevExpress.XtraEditors.SpinEdit();
			this.enableTimeout = new DevExpress.XtraEditors.CheckEdit();
			this.openApp = new DevExpress.XtraEditors.CheckEdit();
			this.enablePopupAlert = new DevExpress.XtraEditors.CheckEdit();
			this.soundGroup = new DevExpress.XtraEditors.GroupControl();
			this.playSoundButton = new DevExpress.XtraEditors.SimpleButton();
			this.browseSoundButton = new DevExpress.XtraEditors.SimpleButton();
			this.soundFile = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.enableSoundAlert = new DevExpress.XtraEditors.CheckEdit();
			this.launchGroup = new DevExpress.XtraEditors.GroupControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.useShell = new DevExpress.XtraEditors.CheckEdit();
			this.enableLaunchAlert = new DevExpress.XtraEditors.CheckEdit();
			this.optionsLabel = new DevExpress.XtraEditors.LabelControl();
			this.commandLabel = new DevExpress.XtraEditors.LabelControl();
			this.options = new DevExpress.XtraEditors.TextEdit();
			this.command = new DevExpress.XtraEditors.TextEdit();
			this.testCommandButton = new DevExpress.XtraEditors.SimpleButton();
			this.browseCommandButton = new DevExpress.XtraEditors.SimpleButton();
			this.tabs = new DevExpress.XtraTab.XtraTabControl();
			this.emailTab = new DevExpress.XtraTab.XtraTabPage();
			this.popUpTab = new DevExpress.XtraTab.XtraTabPage();
			this.soundTab = new DevExpress.XtraTab.XtraTabPage();
			this.launchTab = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emailAlertGroup)).BeginInit();
			this.emailAlertGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.useSsl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.password.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.username.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enableEmailAlert.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpAuth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpServer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupAlertGroup)).BeginInit();
			this.popupAlertGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enableTimeout.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.openApp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enablePopupAlert.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.soundGroup)).BeginInit();
			this.soundGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.soundFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enableSoundAlert.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.launchGroup)).BeginInit();
			this.launchGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.useShell.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enableLaunchAlert.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.options.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.command.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
			this.tabs.SuspendLayout();
			this.emailTab.SuspendLayout();
			this.popUpTab.SuspendLayout();
			this.soundTab.SuspendLayout();
			this.launchTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.okButton);
			this.panelControl1.Controls.Add(this.Cancel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 278);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(471, 49);
			this.toolTipController.SetSuperTip(this.panelControl1, null);
			this.panelControl1.TabIndex = 19;
			this.panelControl1.Text = "panelControl1";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(303, 15);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 14;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Cancel.Location = new System.Drawing.Point(384, 14);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 15;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// emailAlertGroup
			// 
			this.emailAlertGroup.Controls.Add(this.customize);
			this.emailAlertGroup.Controls.Add(this.useSsl);
			this.emailAlertGroup.Controls.Add(this.testButton);
			this.emailAlertGroup.Controls.Add(this.passwordLabel);
			this.emailAlertGroup.Controls.Add(this.usernameLabel);
			this.emailAlertGroup.Controls.Add(this.emailFromLabel);
			this.emailAlertGroup.Controls.Add(this.smtpPortLabel);
			this.emailAlertGroup.Controls.Add(this.smtpServerLabel);
			this.emailAlertGroup.Controls.Add(this.emailToLabel);
			this.emailAlertGroup.Controls.Add(this.password);
			this.emailAlertGroup.Controls.Add(this.username);
			this.emailAlertGroup.Controls.Add(this.enableEmailAlert);
			this.emailAlertGroup.Controls.Add(this.smtpAuth);
			this.emailAlertGroup.Controls.Add(this.smtpPort);
			this.emailAlertGroup.Controls.Add(this.emailFrom);
			this.emailAlertGroup.Controls.Add(this.smtpServer);
			this.emailAlertGroup.Controls.Add(this.emailTo);
			this.emailAlertGroup.Location = new System.Drawing.Point(3, 3);
			this.emailAlertGroup.Name = "emailAlertGroup";
			this.emailAlertGroup.Size = new System.Drawing.Size(457, 231);
			this.toolTipController.SetSuperTip(this.emailAlertGroup, null);
			this.emailAlertGroup.TabIndex = 1;
			this.emailAlertGroup.Text = "E-Mail Alerts";
			// 
			// customize
			// 
			this.customize.Enabled = false;
			this.customize.Location = new System.Drawing.Point(260, 199);
			this.customize.Name = "customize";
			this.customize.Size = new System.Drawing.Size(92, 23);
			this.customize.TabIndex = 9;
			this.customize.Text = "Customize E-Mail";
			this.customize.ToolTip = "Customize the subject and body of an alert e-mail.";
			this.customize.ToolTipController = this.toolTipController;
			this.customize.Click += new System.EventHandler(this.customize_Click);
			// 
			// useSsl
			// 
			this.useSsl.Enabled = false;
			this.useSsl.Location = new System.Drawing.Point(336, 94);
			this.useSsl.Name = "useSsl";
			this.useSsl.Properties.Caption = "Use SSL/TLS";
			this.useSsl.Size = new System.Drawing.Size(116, 19);
			this.useSsl.TabIndex = 4;
			this.useSsl.ToolTip = "Check to connect using SSL/TLS";
			this.useSsl.ToolTipController = this.toolTipController;
			this.useSsl.CheckedChanged += new System.EventHandler(this.useSsl_CheckedChanged);
			// 
			// testButton
			// 
			this.testButton.Enabled = false;
			this.testButton.Location = new System.Drawing.Point(358, 199);
			this.testButton.Name = "testButton";
			this.testButton.Size = new System.Drawing.Size(92, 23);
			this.testButton.TabIndex = 10;
			this.testButton.Text = "Test Settings";
			this.testButton.ToolTip = "Tests the e-mail alert settings by sending a sample message.";
			this.testButton.ToolTipController = this.toolTipController;
			this.testButton.Click += new System.EventHandler(this.testButton_Click);
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(233, 165);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(53, 13);
			this.toolTipController.SetSuperTip(this.passwordLabel, null);
			this.passwordLabel.TabIndex = 13;
			this.passwordLabel.Text = "Password";
			// 
			// usernameLabel
			// 
			this.usernameLabel.AutoSize = true;
			this.usernameLabel.Location = new System.Drawing.Point(5, 165);
			this.usernameLabel.Name = "usernameLabel";
			this.usernameLabel.Size = new System.Drawing.Size(55, 13);
			this.toolTipController.SetSuperTip(this.usernameLabel, null);
			this.usernameLabel.TabIndex = 12;
			this.usernameLabel.Text = "Username";
			// 
			// emailFromLabel
			// 
			this.emailFromLabel.AutoSize = true;
			this.emailFromLabel.Location = new System.Drawing.Point(5, 97);
			this.emailFromLabel.Name = "emailFromLabel";
			this.emailFromLabel.Size = new System.Drawing.Size(104, 13);
			this.toolTipController.SetSuperTip(this.emailFromLabel, null);
			this.emailFromLabel.TabIndex = 11;
			this.emailFromLabel.Text = "From E-Mail Address";
			// 
			// smtpPortLabel
			// 
			this.smtpPortLabel.AutoSize = true;
			this.smtpPortLabel.Location = new System.Drawing.Point(333, 64);
			this.smtpPortLabel.Name = "smtpPortLabel";
			this.smtpPortLabel.Size = new System.Drawing.Size(56, 13);
			this.toolTipController.SetSuperTip(this.smtpPortLabel, null);
			this.smtpPortLabel.TabIndex = 10;
			this.smtpPortLabel.Text = "SMTP Port";
			// 
			// smtpServerLabel
			// 
			this.smtpServerLabel.AutoSize = true;
			this.smtpServerLabel.Location = new System.Drawing.Point(5, 64);
			this.smtpServerLabel.Name = "smtpServerLabel";
			this.smtpServerLabel.Size = new System.Drawing.Size(68, 13);
			this.toolTipController.SetSuperTip(this.smtpServerLabel, null);
			this.smtpServerLabel.TabIndex = 9;
			this.smtpServerLabel.Text = "SMTP Server";
			// 
			// emailToLabel
			// 
			this.emailToLabel.AutoSize = true;
			this.emailToLabel.Location = new System.Drawing.Point(5, 31);
			this.emailToLabel.Name = "emailToLabel";
			this.emailToLabel.Size = new System.Drawing.Size(96, 13);
			this.toolTipController.SetSuperTip(this.emailToLabel, null);
			this.emailToLabel.TabIndex = 8;
			this.emailToLabel.Text = "E-Mail Address(es)";
			// 
			// password
			// 
			this.password.Enabled = false;
			this.password.Location = new System.Drawing.Point(292, 162);
			this.password.Name = "password";
			this.password.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.password.Properties.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(149, 20);
			this.password.TabIndex = 7;
			this.password.ToolTip = "SMTP password to use.";
			this.password.ToolTipController = this.toolTipController;
			this.password.Validating += new System.ComponentModel.CancelEventHandler(this.password_Validating);
			this.password.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.password_InvalidValue);
			// 
			// username
			// 
			this.username.Enabled = false;
			this.username.Location = new System.Drawing.Point(66, 162);
			this.username.Name = "username";
			this.username.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.username.Size = new System.Drawing.Size(149, 20);
			this.username.TabIndex = 6;
			this.username.ToolTip = "SMTP username to use.";
			this.username.ToolTipController = this.toolTipController;
			this.username.Validating += new System.ComponentModel.CancelEventHandler(this.username_Validating);
			this.username.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.username_InvalidValue);
			// 
			// enableEmailAlert
			// 
			this.enableEmailAlert.Location = new System.Drawing.Point(8, 199);
			this.enableEmailAlert.Name = "enableEmailAlert";
			this.enableEmailAlert.Properties.Caption = "Enable e-mail alerts.";
			this.enableEmailAlert.Size = new System.Drawing.Size(135, 19);
			this.enableEmailAlert.TabIndex = 8;
			this.enableEmailAlert.ToolTip = "Check to enable email alerts.";
			this.enableEmailAlert.ToolTipController = this.toolTipController;
			this.enableEmailAlert.CheckedChanged += new System.EventHandler(this.enableEmailAlert_CheckedChanged);
			// 
			// smtpAuth
			// 
			this.smtpAuth.Enabled = false;
			this.smtpAuth.Location = new System.Drawing.Point(8, 138);
			this.smtpAuth.Name = "smtpAuth";
			this.smtpAuth.Properties.Caption = "SMTP server requires a username and password.";
			this.smtpAuth.Size = new System.Drawing.Size(353, 19);
			this.smtpAuth.TabIndex = 5;
			this.smtpAuth.ToolTip = "Does the SMTP server require authentication.";
			this.smtpAuth.ToolTipController = this.toolTipController;
			this.smtpAuth.CheckedChanged += new System.EventHandler(this.smtpAuth_CheckedChanged);
			// 
			// smtpPort
			// 
			this.smtpPort.EditValue = "25";
			this.smtpPort.Enabled = false;
			this.smtpPort.Location = new System.Drawing.Point(395, 61);
			this.smtpPort.Name = "smtpPort";
			this.smtpPort.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.smtpPort.Properties.Mask.EditMask = "####0";
			this.smtpPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.smtpPort.Size = new System.Drawing.Size(46, 20);
			this.smtpPort.TabIndex = 2;
			this.smtpPort.ToolTip = "The port of the SMTP server, usually 25.";
			this.smtpPort.ToolTipController = this.toolTipController;
			this.smtpPort.Validating += new System.ComponentModel.CancelEventHandler(this.smtpPort_Validating);
			this.smtpPort.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.smtpPort_InvalidValue);
			// 
			// emailFrom
			// 
			this.emailFrom.Enabled = false;
			this.emailFrom.Location = new System.Drawing.Point(115, 94);
			this.emailFrom.Name = "emailFrom";
			this.emailFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.emailFrom.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
			this.emailFrom.Properties.Mask.EditMask = "(\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*)";
			this.emailFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.emailFrom.Properties.Mask.ShowPlaceHolders = false;
			this.emailFrom.Size = new System.Drawing.Size(191, 20);
			this.emailFrom.TabIndex = 3;
			this.emailFrom.ToolTip = "The from e-mail address to use.";
			this.emailFrom.ToolTipController = this.toolTipController;
			this.emailFrom.Validating += new System.ComponentModel.CancelEventHandler(this.emailFrom_Validating);
			this.emailFrom.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.emailFrom_InvalidValue);
			// 
			// smtpServer
			// 
			this.smtpServer.Enabled = false;
			this.smtpServer.Location = new System.Drawing.Point(115, 61);
			this.smtpServer.Name = "smtpServer";
			this.smtpServer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.smtpServer.Size = new System.Drawing.Size(191, 20);
			this.smtpServer.TabIndex = 1;
			this.smtpServer.ToolTip = "SMTP server to send the e-mail through.";
			this.smtpServer.ToolTipController = this.toolTipController;
			this.smtpServer.Validating += new System.ComponentModel.CancelEventHandler(this.smtpServer_Validating);
			this.smtpServer.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.smtpServer_InvalidValue);
			// 
			// emailTo
			// 
			this.emailTo.Enabled = false;
			this.emailTo.Location = new System.Drawing.Point(115, 28);
			this.emailTo.Name = "emailTo";
			this.emailTo.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
			this.emailTo.Properties.Mask.EditMask = "(\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*(,)?)+";
			this.emailTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.emailTo.Properties.Mask.ShowPlaceHolders = false;
			this.emailTo.Size = new System.Drawing.Size(326, 20);
			this.emailTo.TabIndex = 0;
			this.emailTo.ToolTip = "Comma seperated list of e-mail addresses to mail alerts to.";
			this.emailTo.ToolTipController = this.toolTipController;
			this.emailTo.Leave += new System.EventHandler(this.emailTo_Leave);
			this.emailTo.Validating += new System.ComponentModel.CancelEventHandler(this.emailTo_Validating);
			this.emailTo.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.emailTo_InvalidValue);
			// 
			// popupAlertGroup
			// 
			this.popupAlertGroup.Controls.Add(this.labelControl1);
			this.popupAlertGroup.Controls.Add(this.timeout);
			this.popupAlertGroup.Controls.Add(this.enableTimeout);
			this.popupAlertGroup.Controls.Add(this.openApp);
			this.popupAlertGroup.Controls.Add(this.enablePopupAlert);
			this.popupAlertGroup.Location = new System.Drawing.Point(3, 3);
			this.popupAlertGroup.Name = "popupAlertGroup";
			this.popupAlertGroup.Size = new System.Drawing.Size(457, 103);
			this.toolTipController.SetSuperTip(this.popupAlertGroup, null);
			this.popupAlertGroup.TabIndex = 6;
			this.popupAlertGroup.Text = "Pop-Up Alerts";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(257, 76);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(43, 13);
			this.labelControl1.TabIndex = 17;
			this.labelControl1.Text = "seconds.";
			// 
			// timeout
			// 
			this.timeout.EditValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.timeout.Enabled = false;
			this.timeout.Location = new System.Drawing.Point(204, 72);
			this.timeout.Name = "timeout";
			this.timeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timeout.Properties.Mask.EditMask = "##0";
			this.timeout.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.timeout.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.timeout.Size = new System.Drawing.Size(47, 20);
			this.timeout.TabIndex = 3;
			// 
			// enableTimeout
			// 
			this.enableTimeout.Enabled = false;
			this.enableTimeout.Location = new System.Drawing.Point(8, 73);
			this.enableTimeout.Name = "enableTimeout";
			this.enableTimeout.Properties.Caption = "Automatically close the pop up after ";
			this.enableTimeout.Size = new System.Drawing.Size(198, 18);
			this.enableTimeout.TabIndex = 2;
			this.enableTimeout.ToolTip = "Check this box to automatically close the pop-up after the given number of seconds.";
			this.enableTimeout.ToolTipController = this.toolTipController;
			this.enableTimeout.CheckedChanged += new System.EventHandler(this.enableTimeout_CheckedChanged);
			// 
			// openApp
			// 
			this.openApp.Enabled = false;
			this.openApp.Location = new System.Drawing.Point(8, 48);
			this.openApp.Name = "openApp";
			this.openApp.Properties.Caption = "Display the main application when closing a pop-up.";
			this.openApp.Size = new System.Drawing.Size(280, 18);
			this.openApp.TabIndex = 1;
			this.openApp.ToolTip = "If checked, the main application will open when the pop-up is clicked.";
			this.openApp.ToolTipController = this.toolTipController;
			// 
			// enablePopupAlert
			// 
			this.enablePopupAlert.Location = new System.Drawing.Point(8, 23);
			this.enablePopupAlert.Name = "enablePopupAlert";
			this.enablePopupAlert.Properties.Caption = "Display a pop-up alert when a monitor fails.";
			this.enablePopupAlert.Size = new System.Drawing.Size(344, 18);
			this.enablePopupAlert.TabIndex = 0;
			this.enablePopupAlert.ToolTip = "Check to display a pop-up window when a monitor fails or recovers.";
			this.enablePopupAlert.ToolTipController = this.toolTipController;
			this.enablePopupAlert.CheckedChanged += new System.EventHandler(this.enablePopupAlert_CheckedChanged);
			// 
			// soundGroup
			// 
			this.soundGroup.Controls.Add(this.playSoundButton);
			this.soundGroup.Controls.Add(this.browseSoundButton);
			this.soundGroup.Controls.Add(this.soundFile);
			this.soundGroup.Controls.Add(this.label1);
			this.soundGroup.Controls.Add(this.enableSoundAlert);
			this.soundGroup.Location = new System.Drawing.Point(3, 3);
			this.soundGroup.Name = "soundGroup";
			this.soundGroup.Size = new System.Drawing.Size(457, 92);
			this.toolTipController.SetSuperTip(this.soundGroup, null);
			this.soundGroup.TabIndex = 17;
			this.soundGroup.Text = "Sound Alerts";
			// 
			// playSoundButton
			// 
			this.playSoundButton.Enabled = false;
			this.playSoundButton.Location = new System.Drawing.Point(373, 56);
			this.playSoundButton.Name = "playSoundButton";
			this.playSoundButton.Size = new System.Drawing.Size(75, 23);
			this.playSoundButton.TabIndex = 2;
			this.playSoundButton.Text = "Play";
			this.playSoundButton.ToolTip = "Play the sound file";
			this.playSoundButton.Click += new System.EventHandler(this.playSoundButton_Click);
			// 
			// browseSoundButton
			// 
			this.browseSoundButton.Enabled = false;
			this.browseSoundButton.Location = new System.Drawing.Point(373, 27);
			this.browseSoundButton.Name = "browseSoundButton";
			this.browseSoundButton.Size = new System.Drawing.Size(75, 23);
			this.browseSoundButton.TabIndex = 1;
			this.browseSoundButton.Text = "Browse";
			this.browseSoundButton.ToolTip = "Locate a sound (WAV) file.";
			this.browseSoundButton.Click += new System.EventHandler(this.browseSoundButton_Click);
			// 
			// soundFile
			// 
			this.soundFile.Enabled = false;
			this.soundFile.Location = new System.Drawing.Point(67, 28);
			this.soundFile.Name = "soundFile";
			this.soundFile.Size = new System.Drawing.Size(300, 20);
			this.soundFile.TabIndex = 0;
			this.soundFile.ToolTip = "The sound file to play.  Ony WAV files are supported.";
			this.soundFile.ToolTipController = this.toolTipController;
			this.soundFile.Validating += new System.ComponentModel.CancelEventHandler(this.soundFile_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.toolTipController.SetSuperTip(this.label1, null);
			this.label1.TabIndex = 1;
			this.label1.Text = "Sound File";
			// 
			// enableSoundAlert
			// 
			this.enableSoundAlert.Location = new System.Drawing.Point(8, 58);
			this.enableSoundAlert.Name = "enableSoundAlert";
			this.enableSoundAlert.Properties.Caption = "Play a sound when a monitor fails.";
			this.enableSoundAlert.Size = new System.Drawing.Size(264, 18);
			this.enableSoundAlert.TabIndex = 3;
			this.enableSoundAlert.ToolTip = "Check this box to play the given sound when a monitor fails.";
			this.enableSoundAlert.ToolTipController = this.toolTipController;
			this.enableSoundAlert.CheckedChanged += new System.EventHandler(this.play_CheckedChanged);
			// 
			// launchGroup
			// 
			this.launchGroup.Controls.Add(this.labelControl3);
			this.launchGroup.Controls.Add(this.labelControl2);
			this.launchGroup.Controls.Add(this.useShell);
			this.launchGroup.Controls.Add(this.enableLaunchAlert);
			this.launchGroup.Controls.Add(this.optionsLabel);
			this.launchGroup.Controls.Add(this.commandLabel);
			this.launchGroup.Controls.Add(this.options);
			this.launchGroup.Controls.Add(this.command);
			this.launchGroup.Controls.Add(this.testCommandButton);
			this.launchGroup.Controls.Add(this.browseCommandButton);
			this.launchGroup.Location = new System.Drawing.Point(3, 3);
			this.launchGroup.Name = "launchGroup";
			this.launchGroup.Size = new System.Drawing.Size(457, 235);
			this.toolTipController.SetSuperTip(this.launchGroup, null);
			this.launchGroup.TabIndex = 18;
			this.launchGroup.Text = "Launch Application Alert";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Location = new System.Drawing.Point(9, 158);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(364, 70);
			this.labelControl3.TabIndex = 7;
			this.labelControl3.Text = "Variable           Expands to\r\n%HOSTNAME%       = Server's hostname\r\n%LOCATION%       = Server's location\r\n%MONITORTYPE%    = Monitor's type (ping, http, etc.)\r\n%MONITORDETAILS% = Monitor's details";
			// 
			// labelControl2
			// 
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.LineVisible = true;
			this.labelControl2.Location = new System.Drawing.Point(9, 139);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(441, 14);
			this.labelControl2.TabIndex = 6;
			this.labelControl2.Text = "Variables that can be used as Program Options";
			// 
			// useShell
			// 
			this.useShell.Enabled = false;
			this.useShell.Location = new System.Drawing.Point(9, 87);
			this.useShell.Name = "useShell";
			this.useShell.Properties.Caption = "Run in a command shell.";
			this.useShell.Size = new System.Drawing.Size(182, 18);
			this.useShell.TabIndex = 4;
			this.useShell.ToolTip = "Check this box if the program should be ran from a command shell. ";
			this.useShell.ToolTipController = this.toolTipController;
			// 
			// enableLaunchAlert
			// 
			this.enableLaunchAlert.Location = new System.Drawing.Point(9, 111);
			this.enableLaunchAlert.Name = "enableLaunchAlert";
			this.enableLaunchAlert.Properties.Caption = "Run a program when a monitor fails.";
			this.enableLaunchAlert.Size = new System.Drawing.Size(199, 18);
			this.enableLaunchAlert.TabIndex = 5;
			this.enableLaunchAlert.ToolTip = "Check this box to launch the given application when a minitor fails.";
			this.enableLaunchAlert.ToolTipController = this.toolTipController;
			this.enableLaunchAlert.CheckedChanged += new System.EventHandler(this.runCommand_CheckedChanged);
			// 
			// optionsLabel
			// 
			this.optionsLabel.Location = new System.Drawing.Point(9, 64);
			this.optionsLabel.Name = "optionsLabel";
			this.optionsLabel.Size = new System.Drawing.Size(80, 13);
			this.optionsLabel.TabIndex = 5;
			this.optionsLabel.Text = "Program Options";
			// 
			// commandLabel
			// 
			this.commandLabel.Location = new System.Drawing.Point(9, 31);
			this.commandLabel.Name = "commandLabel";
			this.commandLabel.Size = new System.Drawing.Size(40, 13);
			this.commandLabel.TabIndex = 4;
			this.commandLabel.Text = "Program";
			// 
			// options
			// 
			this.options.Enabled = false;
			this.options.Location = new System.Drawing.Point(98, 61);
			this.options.Name = "options";
			this.options.Size = new System.Drawing.Size(268, 20);
			this.options.TabIndex = 2;
			this.options.ToolTip = "Any command options to pass to the program.";
			this.options.ToolTipController = this.toolTipController;
			// 
			// command
			// 
			this.command.Enabled = false;
			this.command.Location = new System.Drawing.Point(98, 28);
			this.command.Name = "command";
			this.command.Size = new System.Drawing.Size(268, 20);
			this.command.TabIndex = 0;
			this.command.ToolTip = "The program or command to execute.";
			this.command.ToolTipController = this.toolTipController;
			this.command.Validating += new System.ComponentModel.CancelEventHandler(this.command_Validating);
			// 
			// testCommandButton
			// 
			this.testCommandButton.Enabled = false;
			this.testCommandButton.Location = new System.Drawing.Point(372, 60);
			this.testCommandButton.Name = "testCommandButton";
			this.testCommandButton.Size = new System.Drawing.Size(75, 23);
			this.testCommandButton.TabIndex = 3;
			this.testCommandButton.Text = "Test";
			this.testCommandButton.Click += new System.EventHandler(this.testCommandButton_Click);
			// 
			// browseCommandButton
			// 
			this.browseCommandButton.Enabled = false;
			this.browseCommandButton.Location = new System.Drawing.Point(372, 27);
			this.browseCommandButton.Name = "browseCommandButton";
			this.browseCommandButton.Size = new System.Drawing.Size(75, 23);
			this.browseCommandButton.TabIndex = 1;
			this.browseCommandButton.Text = "Browse";
			this.browseCommandButton.Click += new System.EventHandler(this.browseCommandButton_Click);
			// 
			// tabs
			// 
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(0, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedTabPage = this.emailTab;
			this.tabs.Size = new System.Drawing.Size(471, 278);
			this.tabs.TabIndex = 20;
			this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.emailTab,
            this.popUpTab,
            this.soundTab,
            this.launchTab});
			this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabs_SelectedPageChanged);
			// 
			// emailTab
			// 
			this.emailTab.Controls.Add(this.emailAlertGroup);
			this.emailTab.Name = "emailTab";
			this.emailTab.Size = new System.Drawing.Size(462, 247);
			this.emailTab.Text = "Send E-Mail";
			this.emailTab.Validating += new System.ComponentModel.CancelEventHandler(this.emailTab_Validating);
			// 
			// popUpTab
			// 
			this.popUpTab.Controls.Add(this.popupAlertGroup);
			this.popUpTab.Name = "popUpTab";
			this.popUpTab.Size = new System.Drawing.Size(462, 247);
			this.popUpTab.Text = "Display Pop-Up";
			// 
			// soundTab
			// 
			this.soundTab.Controls.Add(this.soundGroup);
			this.soundTab.Name = "soundTab";
			this.soundTab.Size = new System.Drawing.Size(462, 247);
			this.soundTab.Text = "Play Sound";
			this.soundTab.Validating += new System.ComponentModel.CancelEventHandler(this.soundTab_Validating);
			// 
			// launchTab
			// 
			this.launchTab.Controls.Add(this.launchGroup);
			this.launchTab.Name = "launchTab";
			this.launchTab.Size = new System.Drawing.Size(462, 247);
			this.launchTab.Text = "Launch Application";
			this.launchTab.Validating += new System.ComponentModel.CancelEventHandler(this.launchTab_Validating);
			// 
			// AlertSettingsDialog
			// 
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(471, 327);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlertSettingsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.toolTipController.SetSuperTip(this, null);
			this.Text = "Alert Settings";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.emailAlertGroup)).EndInit();
			this.emailAlertGroup.ResumeLayout(false);
			this.emailAlertGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.useSsl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.password.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.username.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enableEmailAlert.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpAuth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smtpServer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupAlertGroup)).EndInit();
			this.popupAlertGroup.ResumeLayout(false);
			this.popupAlertGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enableTimeout.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.openApp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enablePopupAlert.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.soundGroup)).EndInit();
			this.soundGroup.ResumeLayout(false);
			this.soundGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.soundFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enableSoundAlert.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.launchGroup)).EndInit();
			this.launchGroup.ResumeLayout(false);
			this.launchGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.useShell.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enableLaunchAlert.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.options.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.command.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
			this.tabs.ResumeLayout(false);
			this.emailTab.ResumeLayout(false);
			this.popUpTab.ResumeLayout(false);
			this.soundTab.ResumeLayout(false);
			this.launchTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton Cancel;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraTab.XtraTabControl tabs;
		private DevExpress.XtraTab.XtraTabPage emailTab;
		private DevExpress.XtraEditors.GroupControl emailAlertGroup;
		private DevExpress.XtraEditors.CheckEdit useSsl;
		private DevExpress.XtraEditors.SimpleButton testButton;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Label usernameLabel;
		private System.Windows.Forms.Label emailFromLabel;
		private System.Windows.Forms.Label smtpPortLabel;
		private System.Windows.Forms.Label smtpServerLabel;
		private System.Windows.Forms.Label emailToLabel;
		private DevExpress.XtraEditors.TextEdit password;
		private DevExpress.XtraEditors.TextEdit username;
		private DevExpress.XtraEditors.CheckEdit enableEmailAlert;
		private DevExpress.XtraEditors.CheckEdit smtpAuth;
		private DevExpress.XtraEditors.TextEdit smtpPort;
		private DevExpress.XtraEditors.TextEdit emailFrom;
		private DevExpress.XtraEditors.TextEdit smtpServer;
		private DevExpress.XtraEditors.TextEdit emailTo;
		private DevExpress.XtraTab.XtraTabPage popUpTab;
		private DevExpress.XtraEditors.GroupControl popupAlertGroup;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SpinEdit timeout;
		private DevExpress.XtraEditors.CheckEdit enableTimeout;
		private DevExpress.XtraEditors.CheckEdit openApp;
		private DevExpress.XtraEditors.CheckEdit enablePopupAlert;
		private DevExpress.XtraTab.XtraTabPage soundTab;
		private DevExpress.XtraEditors.GroupControl soundGroup;
		private DevExpress.XtraEditors.SimpleButton playSoundButton;
		private DevExpress.XtraEditors.SimpleButton browseSoundButton;
		private DevExpress.XtraEditors.TextEdit soundFile;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.CheckEdit enableSoundAlert;
		private DevExpress.XtraTab.XtraTabPage launchTab;
		private DevExpress.XtraEditors.GroupControl launchGroup;
		private DevExpress.XtraEditors.LabelControl optionsLabel;
		private DevExpress.XtraEditors.LabelControl commandLabel;
		private DevExpress.XtraEditors.TextEdit options;
		private DevExpress.XtraEditors.TextEdit command;
		private DevExpress.XtraEditors.SimpleButton testCommandButton;
		private DevExpress.XtraEditors.SimpleButton browseCommandButton;
		private DevExpress.XtraEditors.CheckEdit enableLaunchAlert;
		private DevExpress.XtraEditors.CheckEdit useShell;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.SimpleButton customize;
		private System.Windows.Forms.HelpProvider help;
	}
}
