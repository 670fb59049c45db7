namespace SimpleServerMonitor.Client.Dialogs.Monitors {
    partial class PingDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PingDialog));
            this.timeout = new DevExpress.XtraEditors.TextEdit();
            this.packetSize = new DevExpress.XtraEditors.TextEdit();
            this.interval = new DevExpress.XtraEditors.TextEdit();
            this.monitorEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.testButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.packetSizeLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.retriesLabel = new System.Windows.Forms.Label();
            this.retries = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.packetSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // timeout
            // 
            this.timeout.Location = new System.Drawing.Point(12, 68);
            this.timeout.Name = "timeout";
            this.timeout.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.timeout.Properties.Mask.EditMask = "######";
            this.timeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.timeout.Properties.MaxLength = 6;
            this.timeout.Size = new System.Drawing.Size(100, 20);
            this.timeout.TabIndex = 2;
            this.timeout.ToolTip = "Number of milliseconds before the query is considered a faillure.";
            this.timeout.Validating += new System.ComponentModel.CancelEventHandler(this.timeout_Validating);
            this.timeout.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.timeout_InvalidValue);
            // 
            // packetSize
            // 
            this.packetSize.Location = new System.Drawing.Point(125, 25);
            this.packetSize.Name = "packetSize";
            this.packetSize.Properties.Mask.EditMask = "####";
            this.packetSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.packetSize.Properties.MaxLength = 4;
            this.packetSize.Size = new System.Drawing.Size(100, 20);
            this.packetSize.TabIndex = 1;
            this.packetSize.ToolTip = "The size of the packet to send (between 8 and 1024 bytes). ";
            this.packetSize.Validating += new System.ComponentModel.CancelEventHandler(this.packetSize_Validating);
            this.packetSize.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.packetSize_InvalidValue);
            // 
            // interval
            // 
            this.interval.Location = new System.Drawing.Point(12, 25);
            this.interval.Name = "interval";
            this.interval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.interval.Properties.Mask.EditMask = "####";
            this.interval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.interval.Properties.MaxLength = 4;
            this.interval.Size = new System.Drawing.Size(100, 20);
            this.interval.TabIndex = 0;
            this.interval.ToolTip = "The number of minutes between queries.";
            this.interval.Validating += new System.ComponentModel.CancelEventHandler(this.interval_Validating);
            this.interval.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.interval_InvalidValue);
            // 
            // monitorEnabled
            // 
            this.monitorEnabled.EditValue = true;
            this.monitorEnabled.Location = new System.Drawing.Point(12, 99);
            this.monitorEnabled.Name = "monitorEnabled";
            this.monitorEnabled.Properties.Caption = "Enable Monitor";
            this.monitorEnabled.Size = new System.Drawing.Size(112, 18);
            this.monitorEnabled.TabIndex = 4;
            this.monitorEnabled.ToolTip = "Check the box to enable this monitor.";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(12, 138);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // testButton
            // 
            this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.testButton.Location = new System.Drawing.Point(93, 138);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.TabIndex = 6;
            this.testButton.Text = "Test";
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(174, 138);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(9, 52);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(73, 13);
            this.timeoutLabel.TabIndex = 7;
            this.timeoutLabel.Text = "Timeout (ms):";
            // 
            // packetSizeLabel
            // 
            this.packetSizeLabel.AutoSize = true;
            this.packetSizeLabel.Location = new System.Drawing.Point(122, 9);
            this.packetSizeLabel.Name = "packetSizeLabel";
            this.packetSizeLabel.Size = new System.Drawing.Size(103, 13);
            this.packetSizeLabel.TabIndex = 8;
            this.packetSizeLabel.Text = "Packet Size (bytes):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Interval (minutes):";
            // 
            // retriesLabel
            // 
            this.retriesLabel.AutoSize = true;
            this.retriesLabel.Location = new System.Drawing.Point(122, 52);
            this.retriesLabel.Name = "retriesLabel";
            this.retriesLabel.Size = new System.Drawing.Size(45, 13);
            this.retriesLabel.TabIndex = 42;
            this.retriesLabel.Text = "Retries:";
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
            this.retries.TabIndex = 3;
            this.retries.ToolTip = resources.GetString("retries.ToolTip");
            // 
            // PingDialog
            // 
            this.ClientSize = new System.Drawing.Size(261, 173);
            this.Controls.Add(this.retriesLabel);
            this.Controls.Add(this.retries);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.packetSizeLabel);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.testButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.monitorEnabled);
            this.Controls.Add(this.interval);
            this.Controls.Add(this.packetSize);
            this.Controls.Add(this.timeout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PingDialog";
            this.Text = "Ping Monitor";
            ((System.ComponentModel.ISupportInitialize)(this.timeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.packetSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retries.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit timeout;
        private DevExpress.XtraEditors.TextEdit packetSize;
        private DevExpress.XtraEditors.TextEdit interval;
        private DevExpress.XtraEditors.CheckEdit monitorEnabled;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton testButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private System.Windows.Forms.Label timeoutLabel;
        private System.Windows.Forms.Label packetSizeLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label retriesLabel;
        private DevExpress.XtraEditors.SpinEdit retries;
    }
}
