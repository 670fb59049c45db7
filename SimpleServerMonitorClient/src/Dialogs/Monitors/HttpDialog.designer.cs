namespace SimpleServerMonitor.Client.Dialogs.Monitors
{
    partial class HttpDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HttpDialog));
            this.query = new DevExpress.XtraEditors.TextEdit();
            this.monitored = new DevExpress.XtraEditors.TextEdit();
            this.interval = new DevExpress.XtraEditors.TextEdit();
            this.timeout = new DevExpress.XtraEditors.TextEdit();
            this.request = new DevExpress.XtraEditors.RadioGroup();
            this.useHttps = new DevExpress.XtraEditors.CheckEdit();
            this.monitorEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.queryLabel = new System.Windows.Forms.Label();
            this.monitoredLabel = new System.Windows.Forms.Label();
            this.requestLabel = new System.Windows.Forms.Label();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.testButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.port = new DevExpress.XtraEditors.TextEdit();
            this.portLabel = new System.Windows.Forms.Label();
            this.retries = new DevExpress.XtraEditors.SpinEdit();
            this.retriesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.query.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitored.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.request.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useHttps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // query
            // 
            this.query.Location = new System.Drawing.Point(12, 25);
            this.query.Name = "query";
            this.query.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.query.Size = new System.Drawing.Size(331, 20);
            this.query.TabIndex = 0;
            this.query.ToolTip = "This is the part of the URL after http://server/. The string can be blank.  In th" +
    "at case, the server default will be tested (i.e. index.html, default.htm, index" +
    ".php, etc.).";
            this.query.TextChanged += new System.EventHandler(this.query_TextChanged);
            // 
            // monitored
            // 
            this.monitored.Location = new System.Drawing.Point(12, 111);
            this.monitored.Name = "monitored";
            this.monitored.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.monitored.Properties.Appearance.Options.UseBackColor = true;
            this.monitored.Properties.ReadOnly = true;
            this.monitored.Size = new System.Drawing.Size(419, 20);
            this.monitored.TabIndex = 12;
            this.monitored.TabStop = false;
            this.monitored.ToolTip = "The URL that will be monitored.";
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
            this.interval.TabIndex = 4;
            this.interval.ToolTip = "The number of minutes between queries.";
            this.interval.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.interval_InvalidValue);
            this.interval.Validating += new System.ComponentModel.CancelEventHandler(this.interval_Validating);
            // 
            // timeout
            // 
            this.timeout.EditValue = "30000";
            this.timeout.Location = new System.Drawing.Point(127, 154);
            this.timeout.Name = "timeout";
            this.timeout.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.timeout.Properties.Mask.EditMask = "#########";
            this.timeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.timeout.Properties.MaxLength = 6;
            this.timeout.Size = new System.Drawing.Size(100, 20);
            this.timeout.TabIndex = 5;
            this.timeout.ToolTip = "Number of milliseconds before the query is considered a faillure.";
            this.timeout.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.timeout_InvalidValue);
            this.timeout.Validating += new System.ComponentModel.CancelEventHandler(this.timeout_Validating);
            // 
            // request
            // 
            this.request.EditValue = 0;
            this.request.Location = new System.Drawing.Point(357, 25);
            this.request.Name = "request";
            this.request.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Head"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Get"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Post")});
            this.request.Size = new System.Drawing.Size(71, 63);
            this.request.TabIndex = 1;
            this.request.ToolTip = "HTTP request type.";
            // 
            // useHttps
            // 
            this.useHttps.Location = new System.Drawing.Point(127, 68);
            this.useHttps.Name = "useHttps";
            this.useHttps.Properties.Caption = "Use HTTPS";
            this.useHttps.Size = new System.Drawing.Size(84, 18);
            this.useHttps.TabIndex = 3;
            this.useHttps.ToolTip = "Should the monitor use HTTP or HTTPS.  If checked, HTTPS is used.";
            this.useHttps.CheckedChanged += new System.EventHandler(this.useHttps_CheckedChanged);
            // 
            // monitorEnabled
            // 
            this.monitorEnabled.EditValue = true;
            this.monitorEnabled.Location = new System.Drawing.Point(357, 154);
            this.monitorEnabled.Name = "monitorEnabled";
            this.monitorEnabled.Properties.Caption = "Enable Monitor";
            this.monitorEnabled.Size = new System.Drawing.Size(97, 18);
            this.monitorEnabled.TabIndex = 7;
            this.monitorEnabled.ToolTip = "Check the box to enable this monitor.";
            // 
            // queryLabel
            // 
            this.queryLabel.AutoSize = true;
            this.queryLabel.Location = new System.Drawing.Point(9, 9);
            this.queryLabel.Name = "queryLabel";
            this.queryLabel.Size = new System.Drawing.Size(94, 13);
            this.queryLabel.TabIndex = 7;
            this.queryLabel.Text = "URL Query String:";
            // 
            // monitoredLabel
            // 
            this.monitoredLabel.AutoSize = true;
            this.monitoredLabel.Location = new System.Drawing.Point(9, 95);
            this.monitoredLabel.Name = "monitoredLabel";
            this.monitoredLabel.Size = new System.Drawing.Size(81, 13);
            this.monitoredLabel.TabIndex = 8;
            this.monitoredLabel.Text = "Monitored URL:";
            // 
            // requestLabel
            // 
            this.requestLabel.AutoSize = true;
            this.requestLabel.Location = new System.Drawing.Point(354, 9);
            this.requestLabel.Name = "requestLabel";
            this.requestLabel.Size = new System.Drawing.Size(78, 13);
            this.requestLabel.TabIndex = 9;
            this.requestLabel.Text = "Request Type:";
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(9, 138);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Size = new System.Drawing.Size(97, 13);
            this.intervalLabel.TabIndex = 10;
            this.intervalLabel.Text = "Interval (minutes):";
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(124, 138);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(73, 13);
            this.timeoutLabel.TabIndex = 11;
            this.timeoutLabel.Text = "Timeout (ms):";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(215, 196);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // testButton
            // 
            this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.testButton.Location = new System.Drawing.Point(296, 196);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.TabIndex = 9;
            this.testButton.Text = "Test";
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(377, 196);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(12, 68);
            this.port.Name = "port";
            this.port.Properties.Mask.EditMask = "######";
            this.port.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.port.Properties.MaxLength = 6;
            this.port.Size = new System.Drawing.Size(100, 20);
            this.port.TabIndex = 2;
            this.port.ToolTip = "The port to monitor, usually 143. It must be between 1 and 65535.";
            this.port.EditValueChanged += new System.EventHandler(this.port_EditValueChanged);
            this.port.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.port_InvalidValue);
            this.port.Validating += new System.ComponentModel.CancelEventHandler(this.port_Validating);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(9, 52);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(66, 13);
            this.portLabel.TabIndex = 13;
            this.portLabel.Text = "Server Port:";
            // 
            // retries
            // 
            this.retries.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.retries.Location = new System.Drawing.Point(242, 154);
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
            this.retries.TabIndex = 6;
            this.retries.ToolTip = resources.GetString("retries.ToolTip");
            // 
            // retriesLabel
            // 
            this.retriesLabel.AutoSize = true;
            this.retriesLabel.Location = new System.Drawing.Point(239, 138);
            this.retriesLabel.Name = "retriesLabel";
            this.retriesLabel.Size = new System.Drawing.Size(45, 13);
            this.retriesLabel.TabIndex = 40;
            this.retriesLabel.Text = "Retries:";
            // 
            // HttpDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(464, 231);
            this.Controls.Add(this.retriesLabel);
            this.Controls.Add(this.retries);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.port);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.testButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.requestLabel);
            this.Controls.Add(this.monitoredLabel);
            this.Controls.Add(this.queryLabel);
            this.Controls.Add(this.monitorEnabled);
            this.Controls.Add(this.useHttps);
            this.Controls.Add(this.request);
            this.Controls.Add(this.timeout);
            this.Controls.Add(this.interval);
            this.Controls.Add(this.monitored);
            this.Controls.Add(this.query);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HttpDialog";
            this.Text = "HTTP Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.query.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitored.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.request.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useHttps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit query;
        private DevExpress.XtraEditors.TextEdit monitored;
        private DevExpress.XtraEditors.TextEdit interval;
        private DevExpress.XtraEditors.TextEdit timeout;
        private DevExpress.XtraEditors.RadioGroup request;
        private DevExpress.XtraEditors.CheckEdit useHttps;
        private DevExpress.XtraEditors.CheckEdit monitorEnabled;
        private System.Windows.Forms.Label queryLabel;
        private System.Windows.Forms.Label monitoredLabel;
        private System.Windows.Forms.Label requestLabel;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.Label timeoutLabel;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton testButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.TextEdit port;
        private System.Windows.Forms.Label portLabel;
        private DevExpress.XtraEditors.SpinEdit retries;
        private System.Windows.Forms.Label retriesLabel;
    }
}
