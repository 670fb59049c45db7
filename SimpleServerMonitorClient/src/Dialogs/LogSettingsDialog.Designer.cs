using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SimpleServerMonitor.Client.Dialogs {
  partial class LogSettingsDialog : XtraForm {

    private IContainer components;
    private DevExpress.XtraEditors.GroupControl fileLogGroup;
    private DevExpress.XtraEditors.SimpleButton browseButton;
    private DevExpress.XtraEditors.TextEdit fileDirectory;
    private DevExpress.XtraEditors.CheckEdit enableFileLogging;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.SimpleButton cancelButton;
    private DevExpress.XtraEditors.SimpleButton okButton;
    private DevExpress.XtraEditors.GroupControl eventLogGroup;
    private DevExpress.XtraEditors.CheckEdit enableEventLog;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(LogSettingsDialog));
      this.fileLogGroup = new DevExpress.XtraEditors.GroupControl();
      this.enableFileLogging = new DevExpress.XtraEditors.CheckEdit();
      this.fileDirectory = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
      this.okButton = new DevExpress.XtraEditors.SimpleButton();
      this.browseButton = new DevExpress.XtraEditors.SimpleButton();
      this.eventLogGroup = new DevExpress.XtraEditors.GroupControl();
      this.enableEventLog = new DevExpress.XtraEditors.CheckEdit();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

      ((System.ComponentModel.ISupportInitialize)(this.fileLogGroup)).BeginInit();
      this.fileLogGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enableFileLogging.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileDirectory.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.eventLogGroup)).BeginInit();
      this.eventLogGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enableEventLog.Properties)).BeginInit();
      this.SuspendLayout();

      this.fileLogGroup.Controls.Add(this.enableFileLogging);
      this.fileLogGroup.Controls.Add(this.labelControl1);
      this.fileLogGroup.Controls.Add(this.browseButton);
      this.fileLogGroup.Controls.Add(this.fileDirectory);
      this.fileLogGroup.Location = new System.Drawing.Point(12, 2);
      this.fileLogGroup.Name = "fileLogGroup";
      this.fileLogGroup.Size = new System.Drawing.Size(428, 84);
      this.fileLogGroup.TabIndex = 0;
      this.fileLogGroup.Text = "Log File Settings";

      this.enableFileLogging.Location = new System.Drawing.Point(6, 54);
      this.enableFileLogging.Name = "enableFileLogging";
      this.enableFileLogging.Properties.Caption = "Enable logging events to a file.";
      this.enableFileLogging.Size = new System.Drawing.Size(175, 18);
      this.enableFileLogging.TabIndex = 2;
      this.enableFileLogging.ToolTip = "Check to enable logging of events to a file.  This includes all events: activati" +
      "ng a monitor, deactivating a monitor, a monitor failure, a monitor success, and" +
      " a monitor recovery.";
      this.enableFileLogging.CheckedChanged +=
        new System.EventHandler(this.enableFileLogging_CheckedChanged);

      this.fileDirectory.Enabled = false;
      this.fileDirectory.Location = new System.Drawing.Point(100, 24);
      this.fileDirectory.Name = "fileDirectory";
      this.fileDirectory.Size = new System.Drawing.Size(242, 20);
      this.fileDirectory.TabIndex = 0;
      this.fileDirectory.ToolTip = "The directory to store the log file.";
      this.fileDirectory.Validating +=
        new System.ComponentModel.CancelEventHandler(this.fileDirectory_Validating);

      this.labelControl1.Location = new System.Drawing.Point(5, 26);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(83, 13);
      this.labelControl1.TabIndex = 20;
      this.labelControl1.Text = "Log File Directory";

      this.cancelButton.Anchor =
        ((System.Windows.Forms.AnchorStyles)
          ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(365, 167);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click +=
        new System.EventHandler(this.cancelButton_Click);

      this.okButton.Anchor =
        ((System.Windows.Forms.AnchorStyles)
         ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.Location = new System.Drawing.Point(284, 167);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 4;
      this.okButton.Text = "OK";
      this.okButton.Click +=
        new System.EventHandler(this.okButton_Click);

      this.browseButton.Location = new System.Drawing.Point(348, 23);
      this.browseButton.Name = "browseButton";
      this.browseButton.Size = new System.Drawing.Size(75, 23);
      this.browseButton.TabIndex = 1;
      this.browseButton.Text = "Browse";
      this.browseButton.Click +=
        new System.EventHandler(this.browseButton_Click);

      this.eventLogGroup.Controls.Add(this.enableEventLog);
      this.eventLogGroup.Location = new System.Drawing.Point(12, 92);
      this.eventLogGroup.Name = "eventLogGroup";
      this.eventLogGroup.Size = new System.Drawing.Size(428, 61);
      this.eventLogGroup.TabIndex = 3;
      this.eventLogGroup.Text = "Event Log Settings";

      this.enableEventLog.Location = new System.Drawing.Point(7, 29);
      this.enableEventLog.Name = "enableEventLog";
      this.enableEventLog.Properties.Caption =
        "Enable logging events to the Windows event log.";
      this.enableEventLog.Size = new System.Drawing.Size(261, 18);
      this.enableEventLog.TabIndex = 3;
      this.enableEventLog.ToolTip = "Check to enable logging of events to the Windows event log.  This includes all e" +
      "vents, except a successful monitor query.";

      this.folderBrowserDialog.Description = "Select a directory to store the log files.";

      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(452, 202);
      this.Controls.Add(this.eventLogGroup);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.fileLogGroup);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LogSettingsDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Log Settings";

      ((System.ComponentModel.ISupportInitialize)(this.fileLogGroup)).EndInit();
      this.fileLogGroup.ResumeLayout(false);
      this.fileLogGroup.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enableFileLogging.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fileDirectory.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.eventLogGroup)).EndInit();
      this.eventLogGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.enableEventLog.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
