/*
 * Edits one ServerSettings object in a modal dialog. The constructor copies the settings into the
 * editors. OK trims the hostname and location and runs validation. Only when that passes does it
 * write every edited field back to the same settings object and close with DialogResult.OK. Cancel
 * closes without touching the settings. The enabled and create-ping checkboxes are never written
 * to the settings, so callers read them through ServerEnabled and CreatePing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs.Monitors {
	internal sealed class ServerDialog : DevExpress.XtraEditors.XtraForm {
		#region Fields
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit serverEnabled;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.MemoEdit notes;
		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraEditors.TextEdit hostname;
		private DevExpress.XtraEditors.TextEdit location;
		private System.Windows.Forms.Label hostnameLabel;
		private System.Windows.Forms.Label locationLabel;
		private System.Windows.Forms.Label notesLabel;
		/// <summary>
		/// Declared internal rather than private, so other code in the assembly can reach this
		/// checkbox; the constructor's showCreatePing argument decides whether it is visible.
		/// </summary>
		internal DevExpress.XtraEditors.CheckEdit createPing;
		private System.Windows.Forms.Label friendlyNameLabel;
		private DevExpress.XtraEditors.TextEdit friendlyName;
		private DevExpress.XtraEditors.CheckEdit overrideEmail;
		private DevExpress.XtraEditors.TextEdit emailTo;
		private System.Windows.Forms.Label emailToLabel;
		/// <summary>
		/// The caller's own settings object, kept so okButton_Click can write accepted values back
		/// into it; it is changed only when validation passes.
		/// </summary>
		private readonly ServerSettings settings;
		#endregion

		#region Designer Code
		// Typical Dispose override
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Typical InitializeComponent
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerDialog));
			this.createPing = new DevExpress.XtraEditors.CheckEdit();
			this.serverEnabled = new DevExpress.XtraEditors.CheckEdit();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.notes = new DevExpress.XtraEditors.MemoEdit();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.hostnameLabel = new System.Windows.Forms.Label();
			this.locationLabel = new System.Windows.Forms.Label();
			this.notesLabel = new System.Windows.Forms.Label();
			this.friendlyNameLabel = new System.Windows.Forms.Label();
			this.emailToLabel = new System.Windows.Forms.Label();
			this.hostname = new DevExpress.XtraEditors.TextEdit();
			this.location = new DevExpress.XtraEditors.TextEdit();
			this.friendlyName = new DevExpress.XtraEditors.TextEdit();
			this.overrideEmail = new DevExpress.XtraEditors.CheckEdit();
			this.emailTo = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.createPing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serverEnabled.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.notes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hostname.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.location.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.friendlyName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// createPing
			// 
			this.createPing.EditValue = true;
			this.createPing.Location = new System.Drawing.Point(12, 218);
			this.createPing.Name = "createPing";
			this.createPing.Properties.Caption = "Create a Ping Monitor";
			this.createPing.Size = new System.Drawing.Size(136, 18);
			this.createPing.TabIndex = 6;
			this.createPing.ToolTip = "If checked, a Ping monitor will automatically be generated for this server.  The monitor will be set up to ping the server every 15 minutes.  The can be changed in the server\'s monitor section.";
			// 
			// serverEnabled
			// 
			this.serverEnabled.Location = new System.Drawing.Point(12, 193);
			this.serverEnabled.Name = "serverEnabled";
			this.serverEnabled.Properties.Caption = "Server Monitoring Enabled";
			this.serverEnabled.Size = new System.Drawing.Size(151, 18);
			this.serverEnabled.TabIndex = 5;
			this.serverEnabled.ToolTip = "Server monitoring is enabled for this server.";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.okButton.Location = new System.Drawing.Point(306, 242);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 8;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(387, 242);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// notes
			// 
			this.notes.Location = new System.Drawing.Point(179, 25);
			this.notes.Name = "notes";
			this.notes.Size = new System.Drawing.Size(282, 98);
			this.notes.TabIndex = 7;
			this.notes.ToolTip = "Any notes regarding the server.";
			this.notes.ToolTipController = this.toolTipController;
			// 
			// hostnameLabel
			// 
			this.hostnameLabel.AutoSize = true;
			this.hostnameLabel.Location = new System.Drawing.Point(9, 9);
			this.hostnameLabel.Name = "hostnameLabel";
			this.hostnameLabel.Size = new System.Drawing.Size(55, 13);
			this.toolTipController.SetSuperTip(this.hostnameLabel, null);
			this.hostnameLabel.TabIndex = 9;
			this.hostnameLabel.Text = "Hostname";
			// 
			// locationLabel
			// 
			this.locationLabel.AutoSize = true;
			this.locationLabel.Location = new System.Drawing.Point(9, 87);
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.Size = new System.Drawing.Size(47, 13);
			this.toolTipController.SetSuperTip(this.locationLabel, null);
			this.locationLabel.TabIndex = 10;
			this.locationLabel.Text = "Location";
			// 
			// notesLabel
			// 
			this.notesLabel.AutoSize = true;
			this.notesLabel.Location = new System.Drawing.Point(176, 9);
			this.notesLabel.Name = "notesLabel";
			this.notesLabel.Size = new System.Drawing.Size(70, 13);
			this.toolTipController.SetSuperTip(this.notesLabel, null);
			this.notesLabel.TabIndex = 11;
			this.notesLabel.Text = "Server Notes";
			// 
			// friendlyNameLabel
			// 
			this.friendlyNameLabel.AutoSize = true;
			this.friendlyNameLabel.Location = new System.Drawing.Point(9, 48);
			this.friendlyNameLabel.Name = "friendlyNameLabel";
			this.friendlyNameLabel.Size = new System.Drawing.Size(75, 13);
			this.toolTipController.SetSuperTip(this.friendlyNameLabel, null);
			this.friendlyNameLabel.TabIndex = 13;
			this.friendlyNameLabel.Text = "Friendly Name";
			// 
			// emailToLabel
			// 
			this.emailToLabel.AutoSize = true;
			this.emailToLabel.Location = new System.Drawing.Point(9, 126);
			this.emailToLabel.Name = "emailToLabel";
			this.emailToLabel.Size = new System.Drawing.Size(220, 13);
			this.toolTipController.SetSuperTip(this.emailToLabel, null);
			this.emailToLabel.TabIndex = 20;
			this.emailToLabel.Text = "Alert E-Mail Address(es) - Comma Seperated";
			// 
			// hostname
			// 
			this.hostname.Location = new System.Drawing.Point(12, 25);
			this.hostname.Name = "hostname";
			this.hostname.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.hostname.Size = new System.Drawing.Size(151, 20);
			this.hostname.TabIndex = 0;
			this.hostname.ToolTip = "An IP address or full qualified domain name (i.e. www.example.com).";
			this.hostname.ToolTipController = this.toolTipController;
			this.hostname.Validating += new System.ComponentModel.CancelEventHandler(this.hostname_Validating);
			this.hostname.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.hostname_InvalidValue);
			// 
			// location
			// 
			this.location.Location = new System.Drawing.Point(12, 103);
			this.location.Name = "location";
			this.location.Size = new System.Drawing.Size(151, 20);
			this.location.TabIndex = 2;
			this.location.ToolTip = "The location of the servers, such as the data center, office, building, etc.";
			this.location.ToolTipController = this.toolTipController;
			// 
			// friendlyName
			// 
			this.friendlyName.Location = new System.Drawing.Point(12, 64);
			this.friendlyName.Name = "friendlyName";
			this.friendlyName.Size = new System.Drawing.Size(151, 20);
			this.friendlyName.TabIndex = 1;
			this.friendlyName.ToolTip = "The location of the servers, such as the data center, office, building, etc.";
			this.friendlyName.ToolTipController = this.toolTipController;
			// 
			// overrideEmail
			// 
			this.overrideEmail.Location = new System.Drawing.Point(12, 168);
			this.overrideEmail.Name = "overrideEmail";
			this.overrideEmail.Properties.Caption = "Override E-Mail Addresses";
			this.overrideEmail.Size = new System.Drawing.Size(151, 18);
			this.overrideEmail.TabIndex = 4;
			this.overrideEmail.ToolTip = "When checked, e-mail alerts will be sent to the addresses specified above, not th" +
				"e default addresses specified in the e-mail alert settings.";
			this.overrideEmail.CheckedChanged += new System.EventHandler(this.overrideEmail_CheckedChanged);
			// 
			// emailTo
			// 
			this.emailTo.Enabled = false;
			this.emailTo.Location = new System.Drawing.Point(13, 142);
			this.emailTo.Name = "emailTo";
			this.emailTo.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
			this.emailTo.Properties.Mask.EditMask = "(\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*(,)?)+";
			this.emailTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.emailTo.Properties.Mask.ShowPlaceHolders = false;
			this.emailTo.Size = new System.Drawing.Size(449, 20);
			this.emailTo.TabIndex = 3;
			this.emailTo.ToolTip = "Comma seperated list of e-mail addresses to mail alerts to.";
			// 
			// ServerDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(474, 277);
			this.Controls.Add(this.overrideEmail);
			this.Controls.Add(this.emailTo);
			this.Controls.Add(this.emailToLabel);
			this.Controls.Add(this.friendlyNameLabel);
			this.Controls.Add(this.friendlyName);
			this.Controls.Add(this.notesLabel);
			this.Controls.Add(this.locationLabel);
			this.Controls.Add(this.hostnameLabel);
			this.Controls.Add(this.location);
			this.Controls.Add(this.hostname);
			this.Controls.Add(this.notes);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.serverEnabled);
			this.Controls.Add(this.createPing);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.toolTipController.SetSuperTip(this, null);
			this.Text = "Add a Server";
			((System.ComponentModel.ISupportInitialize)(this.createPing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serverEnabled.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.notes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hostname.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.location.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.friendlyName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructors
		/// <summary>
		/// Both settings and help must be non-null, or ArgumentNullException is thrown before any
		/// control is built.
		/// </summary>
		public ServerDialog(ServerSettings settings, bool enabled, bool showCreatePing, HelpProvider help) {
			if(settings == null) {
				throw new ArgumentNullException("settings");
			}
			if(help == null) {
				throw new ArgumentNullException("help");
			}
			InitializeComponent();

			this.settings = settings;
			hostname.Text = settings.Hostname;
			location.Text = settings.Location;
			friendlyName.Text = settings.FriendlyName;
			notes.Text = settings.Notes;
			emailTo.Text = settings.EmailTo;
			// emailTo starts disabled in the designer; setting this checkbox raises
			// overrideEmail_CheckedChanged, which enables the address box when the stored flag is
			// true.
			overrideEmail.Checked = settings.OverrideEmail;
			serverEnabled.Checked = enabled;
			if(showCreatePing) {
				createPing.Visible = true;
			} else {
				createPing.Visible = false;
			}

			// Registers F1 help for the whole dialog, opening the Server_Setup.html topic through
			// the passed-in help provider.
			help.SetShowHelp(this, true);
			help.SetHelpNavigator(this, HelpNavigator.Topic);
			help.SetHelpKeyword(this, "Server_Setup.html");
		}
		#endregion

		#region Event Handlers
		private void okButton_Click(object sender, System.EventArgs e) {
			// Trimmed text is written back into the editors first, so validation and the saved
			// settings both see the trimmed hostname and location; friendly name and notes are
			// saved as typed.
			hostname.Text = hostname.Text.Trim();
			location.Text = location.Text.Trim();
			
			// On failed validation nothing is saved and the dialog stays open with the error
			// shown.
			if(ValidateValues()) {
				this.DialogResult = DialogResult.OK;
				settings.Hostname = hostname.Text;
				settings.Location = location.Text;
				settings.FriendlyName = friendlyName.Text;
				settings.Notes = notes.Text;
				settings.OverrideEmail = overrideEmail.Checked;
				settings.EmailTo = emailTo.Text;
				this.Close();
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void hostname_InvalidValue(object sender, InvalidValueExceptionEventArgs e) {
			e.ExceptionMode = ExceptionMode.DisplayError;
			e.ErrorText = "A hostname is required.";
		}

		/// <summary>
		/// Cancelling here on blank or whitespace-only text makes the editor raise InvalidValue,
		/// where hostname_InvalidValue supplies the error text that is shown.
		/// </summary>
		private void hostname_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if(hostname.Text.Trim().Length == 0) {
				e.Cancel = true;
			}
		}
		#endregion

		#region Helper Methods
		// Validate the values on the form
		private bool ValidateValues() {
			// The form uses EnableAllowFocusChange, so an invalid field does not hold focus; this
			// explicit pass over all child controls catches a blank hostname before saving, and a
			// non-empty ErrorText on either checked editor blocks the save.
			this.Validate();
			if(string.IsNullOrEmpty(hostname.ErrorText) && string.IsNullOrEmpty(emailTo.ErrorText)) {
				return true;
			} else {
				return false;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Both read the live checkbox state rather than a saved copy, and report it whether the
		/// dialog ended with OK or Cancel.
		/// </summary>
		public bool CreatePing {get{return createPing.Checked;}}
		public bool ServerEnabled {get{ return serverEnabled.Checked;}}
		#endregion

		/// <summary>
		/// Keeps the address box editable only while override is checked; its text is still saved
		/// on OK even when the box is disabled.
		/// </summary>
		private void overrideEmail_CheckedChanged(object sender, System.EventArgs e) {
			this.emailTo.Enabled = overrideEmail.Checked;
		}
	}
}
