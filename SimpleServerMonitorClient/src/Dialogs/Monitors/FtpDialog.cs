/*
 * Lets the user edit one FTP monitor's settings. The constructor fills the editors from an
 * FtpSettings object and an enabled flag. Each field's Validating handler cancels on bad input,
 * and its InvalidValue handler supplies the message. IsValid only checks those messages. Test
 * builds a separate settings object from the text, while SetValues writes the edited values back
 * into the caller's object. The anonymous check box switches the credential fields and their error
 * state on and off.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SimpleServerMonitor.Monitors;

#endregion

namespace SimpleServerMonitor.Client.Dialogs.Monitors
{
    /// <summary>
    /// An editing dialog for one FTP monitor. It calls Ok, Cancel, Test and MonitorEnabled, none of
    /// which are declared in this class.
    /// </summary>
    internal sealed class FtpDialog : MonitorDialog
    {
        /// <summary>
        /// Read only in the Test button handler, for its Hostname.
        /// </summary>
        private readonly IServer server;
        /// <summary>
        /// The caller's object, changed in place by SetValues and never by Test.
        /// </summary>
        private readonly FtpSettings settings;

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label portLabel;
        private DevExpress.XtraEditors.TextEdit port;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label timeoutLabel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton testButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.CheckEdit monitorEnabled;
        private DevExpress.XtraEditors.TextEdit interval;
        private DevExpress.XtraEditors.TextEdit timeout;
        private DevExpress.XtraEditors.CheckEdit anonymous;
        private DevExpress.XtraEditors.CheckEdit passive;
        private DevExpress.XtraEditors.TextEdit username;
        private DevExpress.XtraEditors.TextEdit password;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label passwordLabel;
        private DevExpress.XtraEditors.CheckEdit secure;
        private DevExpress.XtraEditors.SpinEdit retries;
        private System.Windows.Forms.Label retriesLabel;

        /// <summary>
        /// The enabled flag sets the initial state of the Enable Monitor box, replacing the
        /// designer default of checked. The help provider is also passed to the base constructor.
        /// </summary>
        public FtpDialog(IServer server, FtpSettings settings, bool enabled, HelpProvider help)
            : base(help)
        {
            // The settings object is edited in place by SetValues, so it cannot be null. The
            // server is not checked here, but the Test button reads its Hostname.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // Creates every editor used below, so it must run before any of them is assigned.
            this.InitializeComponent();

            this.settings = settings;
            this.server = server;

            this.monitorEnabled.Checked = enabled;

            // Numbers are shown as plain text, for example an interval of 5 becomes "5". The
            // numeric masks and the Validating handlers then check that text.
            this.interval.Text = settings.Interval.ToString();
            this.timeout.Text = settings.Timeout.ToString();
            this.port.Text = settings.Port.ToString();
            this.secure.Checked = settings.Secure;
            this.anonymous.Checked = settings.Anonymous;
            this.passive.Checked = settings.Passive;
            this.username.Text = settings.Username;
            this.password.Text = settings.Password;
            // Retries is shown through the text of the spin editor, not through its EditValue.
            this.retries.Text = settings.Retries.ToString();

            // These start disabled in the designer, so they must be enabled here for a
            // non-anonymous account. Setting Checked above does not do this reliably, because the
            // CheckedChanged handler only runs when the value actually changes.
            this.username.Enabled = !this.anonymous.Checked;
            this.password.Enabled = !this.anonymous.Checked;

            // Links F1 help for this form to the FTP monitor page through the provider passed in.
            help.SetHelpKeyword(this, "FTP_Monitor.html");
        }

        /// <summary>
        /// Keeps the Enabled and ErrorText of both credential fields in step with the anonymous
        /// box. Because IsValid reads that ErrorText, this handler decides whether empty
        /// credentials block OK and Test.
        /// </summary>
        private void anonymous_CheckedChanged(object sender, EventArgs e)
        {
            // Anonymous login needs no credentials. Clearing the error text stops stale "required"
            // messages from blocking IsValid while the fields are disabled.
            if (this.anonymous.Checked)
            {
                this.username.Enabled = false;
                this.password.Enabled = false;
                this.username.ErrorText = string.Empty;
                this.password.ErrorText = string.Empty;
            }
            else
            {
                this.username.Enabled = true;
                this.password.Enabled = true;
                // When anonymous login is switched off, the error is shown at once for an empty
                // field instead of waiting for the field to be left.
                if (string.IsNullOrEmpty(this.username.Text))
                {
                    // Uses the same text as username_InvalidValue, so both routes show one
                    // message.
                    this.username.ErrorText = "A username is required.";
                }
                if (string.IsNullOrEmpty(this.password.Text))
                {
                    this.password.ErrorText = "A password is required.";
                }
            }
        }

        #region Overrides

        /// <summary>
        /// For example, if 500000 is typed into the timeout box and the box is left, its Validating
        /// handler cancels and the error text is set. This stays false until a value from 10 to
        /// 300,000 is entered and the field is left again.
        /// </summary>
        protected override bool IsValid()
        {
            // OK and Test rely on the ErrorText of each editor rather than on re-parsing the text,
            // so a field that has never been left keeps whatever error state it had, possibly
            // none.
            return
                string.IsNullOrEmpty(this.timeout.ErrorText) &&
                string.IsNullOrEmpty(this.interval.ErrorText) &&
                string.IsNullOrEmpty(this.port.ErrorText) &&
                string.IsNullOrEmpty(this.username.ErrorText) &&
                string.IsNullOrEmpty(this.password.ErrorText) &&
                string.IsNullOrEmpty(this.retries.ErrorText);
        }

        #endregion

        #region Timeout control events

        /// <summary>
        /// The range in this message must be kept equal to the bounds checked in
        /// timeout_Validating.
        /// </summary>
        private void timeout_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The timeout must be between 10 and 300,000 ms.";
        }

        private void timeout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs when a field loses focus; cancelling keeps focus in the field and leads the
            // editor to raise InvalidValue, whose handler sets the message that IsValid checks.
            // The text must parse as an int, so an empty field fails too.
            int value;
            // TryParse returns false for empty text or a number too large for an int. Either case
            // cancels.
            bool intResult = int.TryParse(this.timeout.Text, out value);

            // The mask allows up to 999999, which is more than the 300,000 ms limit, so the upper
            // bound has to be checked here.
            if (!intResult || value < 10 || value > 300000)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Interval control events

        /// <summary>
        /// 1440 minutes is one day, and the same bound is checked in interval_Validating.
        /// </summary>
        private void interval_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The interval must be between 1 and 1440 minutes.";
        }

        private void interval_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int value;
            // The mask allows up to 9999. For example, "0" parses but fails the lower bound, and
            // "1440" passes.
            bool intResult = int.TryParse(this.interval.Text, out value);

            if (!intResult || value < 1 || value > 1440)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Port control events

        /// <summary>
        /// The range in this message must match the check in port_Validating.
        /// </summary>
        private void port_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The port number must be between 1 and 65535.";
        }

        private void port_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int value;
            // For example, "70000" gets past the six-digit mask and parses, then fails the upper
            // bound below.
            bool intResult = int.TryParse(this.port.Text, out value);

            // The port mask allows six digits (up to 999999), so this range check is what enforces
            // the 65535 limit.
            if (!intResult || value < 1 || value > 65535)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Username control events

        /// <summary>
        /// Also used as the message set directly by anonymous_CheckedChanged.
        /// </summary>
        private void username_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "A username is required.";
        }

        /// <summary>
        /// For example, an empty username passes when anonymous is checked and cancels when it is
        /// not.
        /// </summary>
        private void username_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Credentials are required only for a named login. Empty text with anonymous checked
            // passes.
            if (!this.anonymous.Checked && string.IsNullOrEmpty(this.username.Text))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Password control events

        private void password_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "A password is required.";
        }

        private void password_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Applies the same rule as the username field: an empty password is rejected only for
            // a named login.
            if (!this.anonymous.Checked && string.IsNullOrEmpty(this.password.Text))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Ok button events

        /// <summary>
        /// Hands off to the inherited Ok. This class contributes only through its IsValid and
        /// SetValues overrides.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.Ok();
        }

        #endregion

        #region Test button events

        /// <summary>
        /// The arguments follow the FtpSettings constructor order: interval, timeout, port, secure,
        /// retries, anonymous, username, password, passive. This order differs from the order of
        /// assignments in SetValues, so keep it when editing.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            // The values are parsed again here because IsValid only reads error messages; a fresh
            // FtpSettings is built so a trial run never changes the settings object passed in.
            if (this.IsValid())
            {
                // The interval is parsed as a short. This holds because validation caps it at 1440
                // and the mask allows four digits.
                this.Test(this.server.Hostname, new FtpSettings(
                             short.Parse(this.interval.Text),
                             int.Parse(this.timeout.Text),
                             int.Parse(this.port.Text),
                             this.secure.Checked,
                             int.Parse(this.retries.Text),
                             this.anonymous.Checked,
                             this.username.Text,
                             this.password.Text,
                             this.passive.Checked));
            }
        }

        #endregion

        #region Cancel button events

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so pressing
        /// Escape reaches this handler too.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }
        #endregion

        /// <summary>
        /// This copies the entered values into the caller's settings object and the enabled flag.
        /// It assumes every numeric field holds a parseable number; if one does not, Parse throws.
        /// </summary>
        protected override void SetValues()
        {
            // The enabled flag goes to a property rather than into the settings object.
            this.MonitorEnabled = this.monitorEnabled.Checked;
            // The parse order follows the earlier validation: interval 1 to 1440 minutes, timeout
            // 10 to 300,000 ms, port 1 to 65535. The retries value comes from the spin editor,
            // which has a maximum of 10.
            this.settings.Interval = short.Parse(this.interval.Text);
            this.settings.Timeout = int.Parse(this.timeout.Text);
            this.settings.Port = int.Parse(this.port.Text);
            // The three check boxes map directly onto boolean settings and need no parsing.
            this.settings.Secure = this.secure.Checked;
            this.settings.Anonymous = this.anonymous.Checked;
            this.settings.Passive = this.passive.Checked;
            // The credentials are copied even when anonymous is checked, so text typed earlier
            // stays in the settings.
            this.settings.Username = this.username.Text;
            this.settings.Password = this.password.Text;
            // The spin editor has a maximum of 10 and the mask "#0", so the text normally parses
            // as a small whole number.
            this.settings.Retries = int.Parse(this.retries.Text);
        }

        /// <summary>
        /// Releases the components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places every control. It wires Validating and InvalidValue for port,
        /// interval, timeout, username and password, CheckedChanged for anonymous, and Click for
        /// the three buttons. The numeric masks limit port and timeout to six digits and interval
        /// to four. Username and password start disabled. OK is the AcceptButton, so Enter triggers
        /// it. BeginInit and EndInit bracket the editor property setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpDialog));
            this.portLabel = new System.Windows.Forms.Label();
            this.port = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.testButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.monitorEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.interval = new DevExpress.XtraEditors.TextEdit();
            this.timeout = new DevExpress.XtraEditors.TextEdit();
            this.anonymous = new DevExpress.XtraEditors.CheckEdit();
            this.passive = new DevExpress.XtraEditors.CheckEdit();
            this.username = new DevExpress.XtraEditors.TextEdit();
            this.password = new DevExpress.XtraEditors.TextEdit();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.secure = new DevExpress.XtraEditors.CheckEdit();
            this.retries = new DevExpress.XtraEditors.SpinEdit();
            this.retriesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anonymous.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.username.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(9, 52);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(66, 13);
            this.portLabel.TabIndex = 29;
            this.portLabel.Text = "Server Port:";
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(12, 68);
            this.port.Name = "port";
            this.port.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.port.Properties.Mask.EditMask = "######";
            this.port.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.port.Properties.MaxLength = 6;
            this.port.Size = new System.Drawing.Size(100, 20);
            this.port.TabIndex = 3;
            this.port.ToolTip = "The port to monitor, usually 21. It must be between 1 and 65535.";
            this.port.Validating += new System.ComponentModel.CancelEventHandler(this.port_Validating);
            this.port.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.port_InvalidValue);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Interval (minutes):";
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.Location = new System.Drawing.Point(122, 95);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(73, 13);
            this.timeoutLabel.TabIndex = 27;
            this.timeoutLabel.Text = "Timeout (ms):";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(282, 150);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // testButton
            // 
            this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.testButton.Location = new System.Drawing.Point(201, 150);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.TabIndex = 11;
            this.testButton.Text = "Test";
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(120, 150);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // monitorEnabled
            // 
            this.monitorEnabled.EditValue = true;
            this.monitorEnabled.Location = new System.Drawing.Point(243, 111);
            this.monitorEnabled.Name = "monitorEnabled";
            this.monitorEnabled.Properties.Caption = "Enable Monitor";
            this.monitorEnabled.Size = new System.Drawing.Size(112, 18);
            this.monitorEnabled.TabIndex = 9;
            this.monitorEnabled.ToolTip = "Check the box to enable this monitor.";
            // 
            // interval
            // 
            this.interval.Location = new System.Drawing.Point(12, 111);
            this.interval.Name = "interval";
            this.interval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.interval.Properties.Mask.EditMask = "####";
            this.interval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.interval.Properties.MaxLength = 4;
            this.interval.Size = new System.Drawing.Size(100, 20);
            this.interval.TabIndex = 7;
            this.interval.ToolTip = "The number of minutes between queries.";
            this.interval.Validating += new System.ComponentModel.CancelEventHandler(this.interval_Validating);
            this.interval.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.interval_InvalidValue);
            // 
            // timeout
            // 
            this.timeout.Location = new System.Drawing.Point(125, 111);
            this.timeout.Name = "timeout";
            this.timeout.Properties.Mask.EditMask = "######";
            this.timeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.timeout.Properties.MaxLength = 6;
            this.timeout.Size = new System.Drawing.Size(100, 20);
            this.timeout.TabIndex = 9;
            this.timeout.ToolTip = "Number of milliseconds before the query is considered a faillure.";
            this.timeout.Validating += new System.ComponentModel.CancelEventHandler(this.timeout_Validating);
            this.timeout.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.timeout_InvalidValue);
            // 
            // anonymous
            // 
            this.anonymous.Location = new System.Drawing.Point(243, 24);
            this.anonymous.Name = "anonymous";
            this.anonymous.Properties.Caption = "Login Anonymously";
            this.anonymous.Size = new System.Drawing.Size(126, 18);
            this.anonymous.TabIndex = 2;
            this.anonymous.ToolTip = "Check the box to login into the FTP server using an anonymous account.";
            this.anonymous.CheckedChanged += new System.EventHandler(this.anonymous_CheckedChanged);
            // 
            // passive
            // 
            this.passive.Location = new System.Drawing.Point(243, 82);
            this.passive.Name = "passive";
            this.passive.Properties.Caption = "Passive FTP";
            this.passive.Size = new System.Drawing.Size(123, 18);
            this.passive.TabIndex = 6;
            this.passive.ToolTip = "Check the box to use a passive connection (PASV) instead of an active one (PORT).";
            // 
            // username
            // 
            this.username.Enabled = false;
            this.username.Location = new System.Drawing.Point(12, 25);
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(100, 20);
            this.username.TabIndex = 0;
            this.username.ToolTip = "The username to use.";
            this.username.Validating += new System.ComponentModel.CancelEventHandler(this.username_Validating);
            this.username.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.username_InvalidValue);
            // 
            // password
            // 
            this.password.Enabled = false;
            this.password.Location = new System.Drawing.Point(125, 25);
            this.password.Name = "password";
            this.password.Properties.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(100, 20);
            this.password.TabIndex = 1;
            this.password.ToolTip = "The password to use.";
            this.password.Validating += new System.ComponentModel.CancelEventHandler(this.password_Validating);
            this.password.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.password_InvalidValue);
            // 
            // usernameLabel
            // 
            this.usernameLabel.Location = new System.Drawing.Point(9, 9);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(100, 13);
            this.usernameLabel.TabIndex = 34;
            this.usernameLabel.Text = "FTP Username:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(122, 9);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(78, 13);
            this.passwordLabel.TabIndex = 35;
            this.passwordLabel.Text = "FTP Password:";
            // 
            // secure
            // 
            this.secure.Location = new System.Drawing.Point(243, 53);
            this.secure.Name = "secure";
            this.secure.Properties.Caption = "Use SSL/TLS";
            this.secure.Size = new System.Drawing.Size(100, 18);
            this.secure.TabIndex = 5;
            this.secure.ToolTip = "Check to connect using SSL/TLS.";
            // 
            // retries
            // 
            this.retries.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.retries.Location = new System.Drawing.Point(125, 68);
            this.retries.Name = "retries";
            this.retries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.retries.Properties.Mask.EditMask = "#0";
            this.retries.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.retries.Size = new System.Drawing.Size(100, 20);
            this.retries.TabIndex = 4;
            this.retries.ToolTip = resources.GetString("retries.ToolTip");
            // 
            // retriesLabel
            // 
            this.retriesLabel.AutoSize = true;
            this.retriesLabel.Location = new System.Drawing.Point(122, 52);
            this.retriesLabel.Name = "retriesLabel";
            this.retriesLabel.Size = new System.Drawing.Size(45, 13);
            this.retriesLabel.TabIndex = 36;
            this.retriesLabel.Text = "Retries:";
            // 
            // FtpDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(369, 185);
            this.Controls.Add(this.retriesLabel);
            this.Controls.Add(this.retries);
            this.Controls.Add(this.secure);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.password);
            this.Controls.Add(this.username);
            this.Controls.Add(this.passive);
            this.Controls.Add(this.anonymous);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.port);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.testButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.monitorEnabled);
            this.Controls.Add(this.interval);
            this.Controls.Add(this.timeout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FtpDialog";
            this.Text = "FTP Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anonymous.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.username.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
