/*
 * Edits one SMTP monitor's settings in a DevExpress dialog. The constructor copies a settings
 * object into the editors. Each text field pairs a Validating handler, which cancels bad input,
 * with an InvalidValue handler that supplies the error text, and IsValid reads only those error
 * texts. The secure, auth and send-e-mail check boxes reset the port or toggle dependent fields
 * and flag or clear their errors, so the constructor's order of assignments decides the starting
 * state. Test parses the editors into a fresh settings object for the base class, while SetValues
 * writes them back into the caller's object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs.Monitors {
  internal sealed class SmtpDialog : MonitorDialog {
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
    private DevExpress.XtraEditors.CheckEdit secure;
    private DevExpress.XtraEditors.CheckEdit auth;
    private DevExpress.XtraEditors.TextEdit username;
    private DevExpress.XtraEditors.TextEdit password;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private DevExpress.XtraEditors.TextEdit emailTo;
    private DevExpress.XtraEditors.TextEdit emailFrom;
    private System.Windows.Forms.Label emailFromLabel;
    private System.Windows.Forms.Label emailToLabel;
    private System.Windows.Forms.Label retriesLabel;
    private DevExpress.XtraEditors.SpinEdit retries;
    private DevExpress.XtraEditors.CheckEdit sendEmail;
    /// <summary>
    /// Read only for its Hostname when the Test button builds a trial configuration.
    /// </summary>
    private readonly SimpleServerMonitor.Monitors.IServer server;
    /// <summary>
    /// The caller's instance. Test never touches it; only SetValues writes into it.
    /// </summary>
    private readonly SimpleServerMonitor.Monitors.SmtpSettings settings;

    /// <summary>
    /// Only the designer container is disposed here. Controls added to Controls are released by the
    /// base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Each editor's Properties sit between BeginInit and EndInit inside SuspendLayout, so property
    /// changes are applied as one batch. Retries has no Validating or InvalidValue handler, so its
    /// upper bound of 10 comes only from the spin editor's MaxValue. Username, password and both
    /// address fields start disabled here and the constructor sets their final state.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleServerMonitor.Client.Dialogs.Monitors.SmtpDialog));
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
      this.secure = new DevExpress.XtraEditors.CheckEdit();
      this.auth = new DevExpress.XtraEditors.CheckEdit();
      this.username = new DevExpress.XtraEditors.TextEdit();
      this.password = new DevExpress.XtraEditors.TextEdit();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.emailTo = new DevExpress.XtraEditors.TextEdit();
      this.emailFrom = new DevExpress.XtraEditors.TextEdit();
      this.emailFromLabel = new System.Windows.Forms.Label();
      this.emailToLabel = new System.Windows.Forms.Label();
      this.retriesLabel = new System.Windows.Forms.Label();
      this.retries = new DevExpress.XtraEditors.SpinEdit();
      this.sendEmail = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.auth.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.username.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailFrom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sendEmail.Properties)).BeginInit();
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
      this.port.ToolTip = "The port to monitor, usually 25. It must be between 1 and 65535.";
      this.port.Validating += new System.ComponentModel.CancelEventHandler(this.port_Validating);
      this.port.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.port_InvalidValue);
      //
      // label3
      //
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(9, 138);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(97, 13);
      this.label3.TabIndex = 28;
      this.label3.Text = "Interval (minutes):";
      //
      // timeoutLabel
      //
      this.timeoutLabel.AutoSize = true;
      this.timeoutLabel.Location = new System.Drawing.Point(122, 138);
      this.timeoutLabel.Name = "timeoutLabel";
      this.timeoutLabel.Size = new System.Drawing.Size(73, 13);
      this.timeoutLabel.TabIndex = 27;
      this.timeoutLabel.Text = "Timeout (ms):";
      //
      // cancelButton
      //
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(304, 191);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 14;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      //
      // testButton
      //
      this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.testButton.Location = new System.Drawing.Point(223, 191);
      this.testButton.Name = "testButton";
      this.testButton.Size = new System.Drawing.Size(75, 23);
      this.testButton.TabIndex = 13;
      this.testButton.Text = "Test";
      this.testButton.Click += new System.EventHandler(this.testButton_Click);
      //
      // okButton
      //
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.Location = new System.Drawing.Point(142, 191);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 12;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      //
      // monitorEnabled
      //
      this.monitorEnabled.EditValue = true;
      this.monitorEnabled.Location = new System.Drawing.Point(238, 155);
      this.monitorEnabled.Name = "monitorEnabled";
      this.monitorEnabled.Properties.Caption = "Enable Monitor";
      this.monitorEnabled.Size = new System.Drawing.Size(112, 18);
      this.monitorEnabled.TabIndex = 11;
      this.monitorEnabled.ToolTip = "Check the box to enable this monitor.";
      //
      // interval
      //
      this.interval.Location = new System.Drawing.Point(12, 154);
      this.interval.Name = "interval";
      this.interval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.interval.Properties.Mask.EditMask = "####";
      this.interval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.interval.Properties.MaxLength = 4;
      this.interval.Size = new System.Drawing.Size(100, 20);
      this.interval.TabIndex = 9;
      this.interval.ToolTip = "The number of minutes between queries.";
      this.interval.Validating += new System.ComponentModel.CancelEventHandler(this.interval_Validating);
      this.interval.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.interval_InvalidValue);
      //
      // timeout
      //
      this.timeout.Location = new System.Drawing.Point(125, 154);
      this.timeout.Name = "timeout";
      this.timeout.Properties.Mask.EditMask = "######";
      this.timeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.timeout.Properties.MaxLength = 6;
      this.timeout.Size = new System.Drawing.Size(100, 20);
      this.timeout.TabIndex = 10;
      this.timeout.ToolTip = "Number of milliseconds before the query is considered a faillure.";
      this.timeout.Validating += new System.ComponentModel.CancelEventHandler(this.timeout_Validating);
      this.timeout.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.timeout_InvalidValue);
      //
      // secure
      //
      this.secure.Location = new System.Drawing.Point(238, 68);
      this.secure.Name = "secure";
      this.secure.Properties.Caption = "Use Secure SMTP";
      this.secure.Size = new System.Drawing.Size(126, 18);
      this.secure.TabIndex = 5;
      this.secure.ToolTip = "Check the box for the monitor to connect using SSL?";
      this.secure.CheckedChanged += new System.EventHandler(this.secure_CheckedChanged);
      //
      // auth
      //
      this.auth.Location = new System.Drawing.Point(238, 111);
      this.auth.Name = "auth";
      this.auth.Properties.Caption = "Use SMTP Authentication";
      this.auth.Size = new System.Drawing.Size(150, 18);
      this.auth.TabIndex = 8;
      this.auth.ToolTip = "Check the box if the server require a username and password?";
      this.auth.CheckedChanged += new System.EventHandler(this.auth_CheckedChanged);
      //
      // username
      //
      this.username.Enabled = false;
      this.username.Location = new System.Drawing.Point(12, 111);
      this.username.Name = "username";
      this.username.Size = new System.Drawing.Size(100, 20);
      this.username.TabIndex = 6;
      this.username.ToolTip = "The username to use.";
      this.username.Validating += new System.ComponentModel.CancelEventHandler(this.username_Validating);
      this.username.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.username_InvalidValue);
      //
      // password
      //
      this.password.Enabled = false;
      this.password.Location = new System.Drawing.Point(125, 111);
      this.password.Name = "password";
      this.password.Properties.PasswordChar = '*';
      this.password.Size = new System.Drawing.Size(100, 20);
      this.password.TabIndex = 7;
      this.password.ToolTip = "The password to use.";
      this.password.Validating += new System.ComponentModel.CancelEventHandler(this.password_Validating);
      this.password.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.password_InvalidValue);
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(9, 95);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(88, 13);
      this.label1.TabIndex = 34;
      this.label1.Text = "SMTP Username:";
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(122, 95);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(86, 13);
      this.label2.TabIndex = 35;
      this.label2.Text = "SMTP Password:";
      //
      // emailTo
      //
      this.emailTo.Enabled = false;
      this.emailTo.Location = new System.Drawing.Point(12, 25);
      this.emailTo.Name = "emailTo";
      this.emailTo.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
      this.emailTo.Properties.Mask.EditMask = "(\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*)";
      this.emailTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.emailTo.Properties.Mask.ShowPlaceHolders = false;
      this.emailTo.Size = new System.Drawing.Size(100, 20);
      this.emailTo.TabIndex = 0;
      this.emailTo.ToolTip = "An e-mail address to send the test message to.";
      this.emailTo.Leave += new System.EventHandler(this.emailTo_Leave);
      this.emailTo.Validating += new System.ComponentModel.CancelEventHandler(this.emailTo_Validating);
      this.emailTo.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.emailTo_InvalidValue);
      //
      // emailFrom
      //
      this.emailFrom.Enabled = false;
      this.emailFrom.Location = new System.Drawing.Point(125, 25);
      this.emailFrom.Name = "emailFrom";
      this.emailFrom.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
      this.emailFrom.Properties.Mask.EditMask = "(\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*)";
      this.emailFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.emailFrom.Properties.Mask.ShowPlaceHolders = false;
      this.emailFrom.Size = new System.Drawing.Size(100, 20);
      this.emailFrom.TabIndex = 1;
      this.emailFrom.ToolTip = "An e-mail address to use as the from address.";
      this.emailFrom.Validating += new System.ComponentModel.CancelEventHandler(this.emailFrom_Validating);
      this.emailFrom.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.emailFrom_InvalidValue);
      //
      // emailFromLabel
      //
      this.emailFromLabel.AutoSize = true;
      this.emailFromLabel.Location = new System.Drawing.Point(122, 9);
      this.emailFromLabel.Name = "emailFromLabel";
      this.emailFromLabel.Size = new System.Drawing.Size(93, 13);
      this.emailFromLabel.TabIndex = 38;
      this.emailFromLabel.Text = "Send E-Mail From:";
      //
      // emailToLabel
      //
      this.emailToLabel.AutoSize = true;
      this.emailToLabel.Location = new System.Drawing.Point(9, 9);
      this.emailToLabel.Name = "emailToLabel";
      this.emailToLabel.Size = new System.Drawing.Size(81, 13);
      this.emailToLabel.TabIndex = 39;
      this.emailToLabel.Text = "Send E-Mail To:";
      //
      // retriesLabel
      //
      this.retriesLabel.AutoSize = true;
      this.retriesLabel.Location = new System.Drawing.Point(122, 52);
      this.retriesLabel.Name = "retriesLabel";
      this.retriesLabel.Size = new System.Drawing.Size(45, 13);
      this.retriesLabel.TabIndex = 44;
      this.retriesLabel.Text = "Retries:";
      //
      // retries
      //
      this.retries.EditValue = ((object)(0M));
      this.retries.Location = new System.Drawing.Point(125, 68);
      this.retries.Name = "retries";
      this.retries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.retries.Properties.Mask.EditMask = "#0";
      this.retries.Properties.MaxValue = (new decimal(new int[] {
            10,
            0,
            0,
            0}));
      this.retries.Size = new System.Drawing.Size(100, 20);
      this.retries.TabIndex = 4;
      this.retries.ToolTip = resources.GetString("retries.ToolTip");
      //
      // sendEmail
      //
      this.sendEmail.Location = new System.Drawing.Point(238, 25);
      this.sendEmail.Name = "sendEmail";
      this.sendEmail.Properties.Caption = "Send a Monitoring E-Mail";
      this.sendEmail.Size = new System.Drawing.Size(141, 18);
      this.sendEmail.TabIndex = 2;
      this.sendEmail.ToolTip = "If checked, the monitor will send an e-mail to the \"Send E-Mail To\" address. Other" +
          "wise, the monitor connects to the server, sends HELO, and disconnects.";
      this.sendEmail.CheckedChanged += new System.EventHandler(this.sendEmail_CheckedChanged);
      //
      // SmtpDialog
      //
      this.ClientSize = new System.Drawing.Size(391, 226);
      this.Controls.Add(this.sendEmail);
      this.Controls.Add(this.retriesLabel);
      this.Controls.Add(this.retries);
      this.Controls.Add(this.emailToLabel);
      this.Controls.Add(this.emailFromLabel);
      this.Controls.Add(this.emailFrom);
      this.Controls.Add(this.emailTo);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.password);
      this.Controls.Add(this.username);
      this.Controls.Add(this.auth);
      this.Controls.Add(this.secure);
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
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SmtpDialog";
      this.Text = "SMTP Monitor";
      ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.auth.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.username.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailTo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailFrom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sendEmail.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Builds the controls, loads the settings and sets the help keyword. The help provider is also
    /// handed to the base class.
    /// </summary>
    public SmtpDialog(IServer server, SmtpSettings settings, bool enabled, HelpProvider help)
      : base(help) {
      // Checked before InitializeComponent, so a null settings object fails before any control is
      // created.
      if (settings == null) {
        throw new ArgumentNullException("settings");
      }

      // All editor fields are null until this runs, so every assignment below depends on it.
      this.InitializeComponent();

      this.settings = settings;
      this.server = server;

      // The enabled flag comes from the parameter, not from the settings object.
      this.monitorEnabled.Checked = enabled;
      // Setting Secure raises secure_CheckedChanged, which overwrites the port with 465 or 25. The
      // stored port is written afterwards on 406, so the saved value wins over that default and
      // the two lines must stay in this order.
      this.secure.Checked = settings.Secure;
      // Loaded numbers are written as text without range checks. An out-of-range stored value is
      // only flagged once that editor validates.
      this.timeout.Text = settings.Timeout.ToString();
      this.interval.Text = settings.Interval.ToString();
      this.port.Text = settings.Port.ToString();
      this.username.Text = settings.Username;
      this.password.Text = settings.Password;
      this.emailTo.Text = settings.EmailTo;
      this.emailFrom.Text = settings.EmailFrom;
      this.retries.Text = settings.Retries.ToString();
      this.sendEmail.Checked = settings.SendMessage;
      // AuthRequired and SendMessage are applied after the text fields they guard. Their
      // CheckedChanged handlers then judge emptiness against the loaded username, password and
      // addresses rather than blank boxes.
      this.auth.Checked = settings.AuthRequired;
      // CheckedChanged fires only when the value changes from the designer default of false. An
      // unchecked box never runs the handler, so the enabled states are set here for both cases.
      this.emailTo.Enabled = this.sendEmail.Checked;
      this.emailFrom.Enabled = this.sendEmail.Checked;
      this.username.Enabled = this.auth.Checked;
      this.password.Enabled = this.auth.Checked;

      help.SetHelpKeyword(this, "SMTP_Monitor.html");
    }

    /// <summary>
    /// Validating handlers cancel on bad input, and the editor then raises InvalidValue, which
    /// fills ErrorText. This check only reads those texts, so a field counts as valid until it has
    /// been validated or a CheckedChanged handler has flagged it.
    /// </summary>
    protected override bool IsValid() {
      // True only when all eight editors have empty ErrorText. For example, checking auth with a
      // blank password makes auth_CheckedChanged set the password error, so this returns false and
      // the Test button does nothing.
      return
        (string.IsNullOrEmpty(this.timeout.ErrorText) &&
        string.IsNullOrEmpty(this.interval.ErrorText) &&
        string.IsNullOrEmpty(this.port.ErrorText) &&
        string.IsNullOrEmpty(this.username.ErrorText) &&
        string.IsNullOrEmpty(this.password.ErrorText) &&
        string.IsNullOrEmpty(this.emailTo.ErrorText) &&
        string.IsNullOrEmpty(this.emailFrom.ErrorText) &&
        string.IsNullOrEmpty(this.retries.ErrorText));
    }

    private void timeout_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "The timeout must be between 10 and 300,000 ms.";
    }

    /// <summary>
    /// Blank or non-numeric text fails TryParse and is rejected, just like a value outside 10 to
    /// 300000 ms.
    /// </summary>
    private void timeout_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      int i;
      // The six-digit mask caps the text at 999999, which always fits an int, so TryParse fails
      // here only on blank text.
      bool isNumber = int.TryParse(this.timeout.Text, out i);

      // Bounds are inclusive: 10 and 300000 pass, while 9 or 300001 cancel.
      if (!isNumber || (i < 10 || i > 300000)) {
        e.Cancel = true;
      }
    }

    private void interval_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "The interval must be between 1 and 1440 minutes.";
    }

    /// <summary>
    /// The 1 to 1440 range keeps the later short.Parse within range.
    /// </summary>
    private void interval_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      int i;
      bool isNumber = int.TryParse(this.interval.Text, out i);

      // 1440 minutes is 24 hours. An entry of 0 or 1441 cancels.
      if (!isNumber || (i < 1 || i > 1440)) {
        e.Cancel = true;
      }
    }

    private void port_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "The port number must be between 1 and 65535.";
    }

    /// <summary>
    /// The six-digit mask allows up to 999999, so this range check is what enforces the 1 to 65535
    /// limit.
    /// </summary>
    private void port_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      int i;
      bool isNumber = int.TryParse(this.port.Text, out i);

      // For example, "70000" passes the mask and parses, but exceeds 65535 and cancels.
      if (!isNumber || (i < 1 || i > 65535)) {
        e.Cancel = true;
      }
    }

    private void username_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "A username is required.";
    }

    /// <summary>
    /// The trimmed text is written back, so a username of spaces is stored as empty. It is only
    /// rejected while authentication is on.
    /// </summary>
    private void username_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      // The trim is written back even when authentication is off.
      this.username.Text = this.username.Text.Trim();

      if (this.auth.Checked && string.IsNullOrEmpty(this.username.Text)) {
        e.Cancel = true;
      }
    }

    private void password_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "A password is required.";
    }

    /// <summary>
    /// The trim is written back, so leading and trailing spaces never reach the saved password.
    /// </summary>
    private void password_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      this.password.Text = this.password.Text.Trim();

      if (this.auth.Checked && string.IsNullOrEmpty(this.password.Text)) {
        e.Cancel = true;
      }
    }

    private void okButton_Click(object sender, System.EventArgs e) {
      // Closing and saving are left to the base class.
      this.Ok();
    }

    private void testButton_Click(object sender, System.EventArgs e) {
      // When IsValid is false the click does nothing further.
      if (this.IsValid()) {
        // The values are parsed from the editors into a new settings object. The dialog's own
        // settings stay untouched until OK.
        this.Test(this.server.Hostname, new SmtpSettings(
          short.Parse(this.interval.Text),
                  int.Parse(this.timeout.Text),
                  int.Parse(this.port.Text),
                  this.secure.Checked,
                  int.Parse(this.retries.Text),
                  this.auth.Checked,
                  this.username.Text,
                  this.password.Text,
                  this.sendEmail.Checked,
                  this.emailTo.Text,
                  this.emailFrom.Text));
      }
    }

    private void cancelButton_Click(object sender, System.EventArgs e) {
      // Closing is left to the base class.
      this.Cancel();
    }

    /// <summary>
    /// Turning authentication on flags empty credentials at once, before the user visits the
    /// fields. Turning it off clears those errors so they no longer block IsValid.
    /// </summary>
    private void auth_CheckedChanged(object sender, System.EventArgs e) {
      if (this.auth.Checked) {
        this.username.Enabled = true;
        this.password.Enabled = true;

        // The raw text is tested without trimming, so "  " raises no error here.
        // Username_Validating later trims it to empty and rejects it.
        if (string.IsNullOrEmpty(this.username.Text)) {
          this.username.ErrorText = "A username is required.";
        }

        if (string.IsNullOrEmpty(this.password.Text)) {
          this.password.ErrorText = "A password is required.";
        }
      } else {
        this.username.Enabled = false;
        this.password.Enabled = false;
        // Without clearing these, errors flagged while auth was on would keep IsValid false after
        // auth is turned off.
        this.username.ErrorText = string.Empty;
        this.password.ErrorText = string.Empty;
      }
    }

    private void emailTo_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      // Only emptiness is checked here; the address format is left to the editor's regex mask.
      this.emailTo.Text = this.emailTo.Text.Trim();

      // A blank address is accepted while no message is being sent.
      if (this.sendEmail.Checked && string.IsNullOrEmpty(this.emailTo.Text)) {
        e.Cancel = true;
      }
    }

    private void emailTo_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "An e-mail address to send a test message to is required.";
    }

    private void emailFrom_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      // Mirrors emailTo_Validating: trimmed and written back, and rejected only when empty while
      // sendEmail is checked.
      this.emailFrom.Text = this.emailFrom.Text.Trim();

      if (this.sendEmail.Checked && string.IsNullOrEmpty(this.emailFrom.Text)) {
        e.Cancel = true;
      }
    }

    private void emailFrom_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
      e.ErrorText = "An e-mail address to say who the test message is from is required.";
    }

    /// <summary>
    /// The port is reset to the usual default for the chosen mode, 465 for secure and 25 otherwise.
    /// Any custom port the user typed is lost.
    /// </summary>
    private void secure_CheckedChanged(object sender, System.EventArgs e) {
      if (this.secure.Checked) {
        // Writing Text here does not run port_Validating, so any earlier port error stays until
        // the field is validated again.
        this.port.Text = "465";
      } else {
        this.port.Text = "25";
      }
    }

    /// <summary>
    /// This writes into the settings instance passed to the constructor, so the caller sees the
    /// changes on that same object.
    /// </summary>
    protected override void SetValues() {
      // The enabled state goes to the base-class property rather than into the settings object.
      this.MonitorEnabled = this.monitorEnabled.Checked;
      // Parsing assumes the editors hold numeric text. The interval range keeps the value within
      // short.
      this.settings.Interval = short.Parse(this.interval.Text);
      this.settings.Timeout = int.Parse(this.timeout.Text);
      this.settings.Port = int.Parse(this.port.Text);
      this.settings.Secure = this.secure.Checked;
      this.settings.Username = this.username.Text;
      this.settings.Password = this.password.Text;
      this.settings.AuthRequired = this.auth.Checked;
      this.settings.EmailTo = this.emailTo.Text;
      this.settings.EmailFrom = this.emailFrom.Text;
      // Retries is read from the spin editor's text, limited to at most 10 by its MaxValue.
      this.settings.Retries = int.Parse(this.retries.Text);
      this.settings.SendMessage = this.sendEmail.Checked;
    }

    /// <summary>
    /// Enabling the message flags blank address fields straight away. Disabling it clears their
    /// errors.
    /// </summary>
    private void sendEmail_CheckedChanged(object sender, System.EventArgs e) {
      if (this.sendEmail.Checked) {
        this.emailTo.Enabled = true;
        this.emailFrom.Enabled = true;

        // Trimmed only for the check. The text is not written back until the field's Validating or
        // Leave handler runs.
        if (string.IsNullOrEmpty(this.emailTo.Text.Trim())) {
          this.emailTo.ErrorText = "An e-mail address to send a test message to is required.";
        }

        if (string.IsNullOrEmpty(this.emailFrom.Text.Trim())) {
          this.emailFrom.ErrorText = "An e-mail address to say who the test message is from is required.";
        }
      } else {
        // Disabled fields keep their text, and SetValues still saves it.
        this.emailTo.Enabled = false;
        this.emailFrom.Enabled = false;
        this.emailTo.ErrorText = string.Empty;
        this.emailFrom.ErrorText = string.Empty;
      }
    }

    /// <summary>
    /// The from address is copied from the to address only when the from field is empty. Its error
    /// is then cleared, because the copy now satisfies the requirement.
    /// </summary>
    private void emailTo_Leave(object sender, System.EventArgs e) {
      // Trimming on Leave means the copied address carries no surrounding spaces.
      this.emailTo.Text = this.emailTo.Text.Trim();

      if (string.IsNullOrEmpty(this.emailFrom.Text) && !string.IsNullOrEmpty(this.emailTo.Text)) {
        this.emailFrom.Text = this.emailTo.Text;
        this.emailFrom.ErrorText = string.Empty;
      }
    }
  }
}
