/*
 * Lets the user edit a CustomSettings object for a server through DevExpress editors, built on the
 * MonitorDialog base. The constructor copies the settings into the editors. Each numeric editor's
 * Validating handler cancels on bad text, and its InvalidValue handler supplies the error message.
 * IsValid treats the form as valid only while no editor carries an error. SetValues writes the
 * editors back into the same settings object. The Test button copies values into it and passes a
 * freshly built CustomSettings to the base Test with the server's hostname.
 */
using SimpleServerMonitor.Monitors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SimpleServerMonitor.Client.Dialogs.Monitors
{
    /// <summary>
    /// Class that encapsulates a Custom monitor dialog box.
    /// </summary>
    internal sealed class CustomDialog : MonitorDialog
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private Label intervalLabel;
        private Label timeoutLabel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton testButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.CheckEdit monitorEnabled;
        private DevExpress.XtraEditors.TextEdit interval;
        private DevExpress.XtraEditors.TextEdit timeout;
        private DevExpress.XtraEditors.TextEdit port;
        private Label portLabel;
        private DevExpress.XtraEditors.CheckEdit secure;
        private DevExpress.XtraEditors.TextEdit name;
        private Label serviceNameLabel;

        /// <summary>
        /// Our server reference.
        /// </summary>
        private readonly IServer server;

        /// <summary>
        /// Our monitor's settings.
        /// </summary>
        private readonly CustomSettings settings;
        /// <summary>
        /// Spin editor for the retry count; the designer starts it at 0 and caps it at 10.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit retries;
        private Label retriesLabel;

        #region Public Methods

        /// <summary>
        /// Releases the resources used by the Form.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to releases 
        /// only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes a new instance of the CustomDialog class.
        /// </summary>
        /// <param name="server">A reference to the server.</param>
        /// <param name="settings">The <see cref="CustomSettings"/> instance.</param>
        /// <param name="enabled">Whether to enable the <see cref="IMonitor"/> instance.</param>
        /// <param name="help">The <see cref="HelpProvider"/> object to use.</param>
        public CustomDialog(IServer server, CustomSettings settings, bool enabled, HelpProvider help) : base(help)
        {
            // Checked before any controls are built. Server is not checked.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            // Must come before the assignments below, because it creates the editors they fill.
            InitializeComponent();
            this.settings = settings;
            this.server = server;

            // Initialize values
            name.Text = settings.Name;
            // The numeric settings are shown as text here and parsed back from these same texts in
            // SetValues and testButton_Click.
            interval.Text = settings.Interval.ToString();
            timeout.Text = settings.Timeout.ToString();
            port.Text = settings.Port.ToString();
            secure.Checked = settings.Secure;
            retries.Text = settings.Retries.ToString();
            // The enabled state comes from the caller, not from settings, and is returned through
            // MonitorEnabled.
            monitorEnabled.Checked = enabled;

            // Help
            help.SetHelpKeyword(this, "Custom_Monitor.html");
        }

        #endregion

        #region Private Methods

        #region InitializeComponent()

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDialog));
            this.intervalLabel = new System.Windows.Forms.Label();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.testButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.monitorEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.interval = new DevExpress.XtraEditors.TextEdit();
            this.timeout = new DevExpress.XtraEditors.TextEdit();
            this.port = new DevExpress.XtraEditors.TextEdit();
            this.portLabel = new System.Windows.Forms.Label();
            this.secure = new DevExpress.XtraEditors.CheckEdit();
            this.name = new DevExpress.XtraEditors.TextEdit();
            this.serviceNameLabel = new System.Windows.Forms.Label();
            this.retries = new DevExpress.XtraEditors.SpinEdit();
            this.retriesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(9, 52);
            this.intervalLabel.Margin = new System.Windows.Forms.Padding(3);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Size = new System.Drawing.Size(97, 13);
            this.intervalLabel.TabIndex = 17;
            this.intervalLabel.Text = "Interval (minutes):";
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(122, 52);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(73, 13);
            this.timeoutLabel.TabIndex = 16;
            this.timeoutLabel.Text = "Timeout (ms):";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(267, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // testButton
            // 
            this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.testButton.Location = new System.Drawing.Point(186, 136);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.TabIndex = 8;
            this.testButton.Text = "Test";
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(105, 136);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // monitorEnabled
            // 
            this.monitorEnabled.EditValue = true;
            this.monitorEnabled.Location = new System.Drawing.Point(125, 99);
            this.monitorEnabled.Name = "monitorEnabled";
            this.monitorEnabled.Properties.Caption = "Enable Monitor";
            this.monitorEnabled.Size = new System.Drawing.Size(112, 18);
            this.monitorEnabled.TabIndex = 6;
            this.monitorEnabled.ToolTip = "Check the box to enable this monitor.";
            // 
            // interval
            // 
            this.interval.Location = new System.Drawing.Point(12, 68);
            this.interval.Name = "interval";
            this.interval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.interval.Properties.Mask.EditMask = "####";
            this.interval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.interval.Properties.MaxLength = 4;
            this.interval.Size = new System.Drawing.Size(100, 20);
            this.interval.TabIndex = 2;
            this.interval.ToolTip = "The number of minutes between queries.";
            this.interval.Validating += new System.ComponentModel.CancelEventHandler(this.interval_Validating);
            this.interval.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.interval_InvalidValue);
            // 
            // timeout
            // 
            this.timeout.Location = new System.Drawing.Point(125, 68);
            this.timeout.Name = "timeout";
            this.timeout.Properties.Mask.EditMask = "######";
            this.timeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.timeout.Properties.MaxLength = 6;
            this.timeout.Size = new System.Drawing.Size(100, 20);
            this.timeout.TabIndex = 3;
            this.timeout.ToolTip = "Number of milliseconds before the query is considered a faillure.";
            this.timeout.Validating += new System.ComponentModel.CancelEventHandler(this.timeout_Validating);
            this.timeout.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.timeout_InvalidValue);
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(125, 25);
            this.port.Name = "port";
            this.port.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.port.Properties.Mask.EditMask = "######";
            this.port.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.port.Properties.MaxLength = 6;
            this.port.Size = new System.Drawing.Size(100, 20);
            this.port.TabIndex = 1;
            this.port.ToolTip = "The port to monitor. It must be between 1 and 65535.";
            this.port.Validating += new System.ComponentModel.CancelEventHandler(this.port_Validating);
            this.port.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.port_InvalidValue);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(122, 9);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(66, 13);
            this.portLabel.TabIndex = 19;
            this.portLabel.Text = "Server Port:";
            // 
            // secure
            // 
            this.secure.Location = new System.Drawing.Point(12, 99);
            this.secure.Name = "secure";
            this.secure.Properties.Caption = "Use SSL/TLS";
            this.secure.Size = new System.Drawing.Size(100, 18);
            this.secure.TabIndex = 5;
            this.secure.ToolTip = "Check to connect using SSL/TLS.";
            // 
            // name
            // 
            this.name.Location = new System.Drawing.Point(12, 25);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(100, 20);
            this.name.TabIndex = 0;
            this.name.ToolTip = "A descriptive name for the service monitored.";
            // 
            // serviceNameLabel
            // 
            this.serviceNameLabel.AutoSize = true;
            this.serviceNameLabel.Location = new System.Drawing.Point(9, 9);
            this.serviceNameLabel.Name = "serviceNameLabel";
            this.serviceNameLabel.Size = new System.Drawing.Size(72, 13);
            this.serviceNameLabel.TabIndex = 24;
            this.serviceNameLabel.Text = "Service Name";
            // 
            // retries
            // 
            this.retries.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.retries.Location = new System.Drawing.Point(238, 68);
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
            this.retriesLabel.Location = new System.Drawing.Point(235, 52);
            this.retriesLabel.Name = "retriesLabel";
            this.retriesLabel.Size = new System.Drawing.Size(45, 13);
            this.retriesLabel.TabIndex = 25;
            this.retriesLabel.Text = "Retries:";
            // 
            // CustomDialog
            // 
            this.ClientSize = new System.Drawing.Size(354, 171);
            this.Controls.Add(this.retriesLabel);
            this.Controls.Add(this.serviceNameLabel);
            this.Controls.Add(this.name);
            this.Controls.Add(this.retries);
            this.Controls.Add(this.secure);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.port);
            this.Controls.Add(this.intervalLabel);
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
            this.Name = "CustomDialog";
            this.Text = "Custom Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Performs validations of the dialog fields.
        /// </summary>
        /// <returns>True if validations succeeded, false otherwise.</returns>
        protected override bool IsValid()
        {
            // An empty ErrorText on all four editors counts as valid, even for an editor that was
            // never validated.
            return (String.IsNullOrEmpty(timeout.ErrorText) && String.IsNullOrEmpty(interval.ErrorText)
                    && String.IsNullOrEmpty(port.ErrorText) && string.IsNullOrEmpty(retries.ErrorText));
        }

        /// <summary>
        /// Sets the <see cref="CustomSettings"/> values after dialog box confirmation.
        /// </summary>
        protected override void SetValues()
        {
            // Parsing relies on the Validating handlers having kept each text numeric and in
            // range. The interval is capped at 1440, well inside short's range.
            MonitorEnabled = monitorEnabled.Checked;
            settings.Interval = short.Parse(interval.Text);
            settings.Timeout = int.Parse(timeout.Text);
            settings.Port = int.Parse(port.Text);
            settings.Secure = secure.Checked;
            settings.Retries = int.Parse(retries.Text);
            // An empty name falls back to "Custom", so the stored settings never get an empty
            // name.
            if (String.IsNullOrEmpty(name.Text))
            {
                settings.Name = "Custom";
            }
            else
            {
                settings.Name = name.Text;
            }

        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Ok();
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            // Uses the same error check as confirmation, so nothing is tested while an editor
            // shows an error.
            if (IsValid())
            {
                // Copies the numeric fields and the SSL flag into the shared settings object
                // before testing. The name and enabled state are left as they were.
                settings.Interval = short.Parse(interval.Text);
                settings.Timeout = int.Parse(timeout.Text);
                settings.Port = int.Parse(port.Text);
                settings.Secure = secure.Checked;
                settings.Retries = int.Parse(retries.Text);
                // The name is passed as typed, possibly empty, without the "Custom" default that
                // SetValues applies.
                Test(server.Hostname,
                     new CustomSettings(short.Parse(interval.Text),
                                      int.Parse(timeout.Text),
                                      int.Parse(port.Text),
                                      secure.Checked,
                                      int.Parse(retries.Text),
                                      name.Text));
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel.
            Cancel();
        }


        #region Validations

        private void timeout_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Shown after timeout_Validating cancels.
            e.ErrorText = "The timeout must be between 10 and 300,000 ms.";
        }

        private void timeout_Validating(object sender, CancelEventArgs e)
        {
            Int32 number;
            // Accepts 10 to 300000 inclusive. The six-digit mask allows up to 999999, so 500000
            // parses but is rejected here.
            bool converted = Int32.TryParse(timeout.Text, out number);
            if ((converted == false) || (number < 10) || (number > 300000))
            {
                e.Cancel = true;
            }
        }

        private void interval_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The interval must be between 1 and 1440 minutes.";
        }

        private void interval_Validating(object sender, CancelEventArgs e)
        {
            Int32 number;
            bool converted = Int32.TryParse(interval.Text, out number);
            // Accepts 1 to 1440 inclusive, which is 24 × 60 minutes. The four-digit mask would
            // allow 9999. Empty text fails TryParse even though the editor allows null input.
            if ((converted == false) || (number < 1) || (number > 1440))
            {
                e.Cancel = true;
            }
        }


        private void port_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The port number must be between 1 and 65535.";
        }

        private void port_Validating(object sender, CancelEventArgs e)
        {
            UInt16 number;
            // UInt16 parsing fails above 65535, for example on "70000", so only zero needs an
            // explicit check. Together these enforce 1 to 65535.
            bool converted = UInt16.TryParse(port.Text, out number);
            if ((converted == false) || (number == 0))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #endregion
    }
}
