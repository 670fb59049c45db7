using System;
using System.IO;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Client.Dialogs
{
    /// <summary>
    /// Summary description for LogSettingsDialog.
    /// </summary>
    sealed internal partial class LogSettingsDialog : XtraForm
    {
        /// <summary>
        /// The settings to edit.
        /// </summary>
        private readonly IMonitoringSettings settings;

        /// <summary>
        /// Create the dialog.
        /// </summary>
        /// <param name="settings">The settings to monitor.</param>
        /// <param name="help">The help provider.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="settings"/> is null or <paramref name="help"/> is null.
        /// </exception>
        public LogSettingsDialog(
            IMonitoringSettings settings,
            HelpProvider help)
        {
            if (help == null)
            {
                throw new ArgumentNullException("help");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            // Controls exist only after this call, so it must precede filling them from settings.
            this.InitializeComponent();

            this.settings = settings;
            // The directory is filled in before the checkbox, because checking it raises
            // CheckedChanged, which validates whatever the box holds at that moment.
            this.fileDirectory.Text = settings.LogFile.Directory;
            // CheckedChanged fires only when the value changes, so the box's enabled state is set
            // here directly as well.
            this.fileDirectory.Enabled = settings.LogFile.Enabled;
            // Setting Checked to true runs the directory check at once, so a saved folder that no
            // longer exists shows its error as soon as the dialog opens.
            this.enableFileLogging.Checked = settings.LogFile.Enabled;
            this.enableEventLog.Checked = settings.EventLog.Enabled;

            help.SetShowHelp(this, true);
            help.SetHelpNavigator(this, HelpNavigator.Topic);
            help.SetHelpKeyword(this, "Log_Settings.html");
        }

        /// <summary>
        /// Called when the user brosers for the file directory.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void browseButton_Click(object sender, EventArgs e)
        {
          DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                fileDirectory.Text = folderBrowserDialog.SelectedPath;
                // Validating fires only when focus leaves the box, so a browsed path is checked
                // here.
                CheckFileLogSettings();
            }
        }

        /// <summary>
        /// Called when the user presses cancel.  Closes this.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Called when the user presses OK.
        /// Applies the change and closes this.
        /// </summary>
        /// <param name="sender">Not use.</param>
        /// <param name="e">Not used.</param>        
        void okButton_Click(object sender, EventArgs e)
        {
            if (this.ValidateLogDirectory())
            {
                try
                {
                    settings.LogFile.Directory = fileDirectory.Text.Trim();
                    settings.LogFile.Enabled = enableFileLogging.Checked;
                    settings.EventLog.Enabled = enableEventLog.Checked;
                    // Set before Close so the caller sees OK; Cancel gets its result from the
                    // designer.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (IOException exception)
                {
                    // File logging is switched off so a directory that failed is not left active,
                    // and the dialog stays open so another folder can be chosen. Settings assigned
                    // before the throwing line stay applied.
                    settings.LogFile.Enabled = false;
                    XtraMessageBox.Show(
                        "Unable to create log file. Error:\n" + exception.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);                    
                }
            }
        }

        /// <summary>
        /// Check the file log settings.  Ensures the settings are valid.
        /// </summary>
        /// <remarks>
        /// Assumes that file log setting controls are enabled/disabled
        /// based on whether file logging is enabled or not.
        /// </remarks>
        void CheckFileLogSettings()
        {
            // With file logging off, any directory text is accepted and old errors are cleared.
            if (this.enableFileLogging.Checked)
            {
                // Whitespace-only text counts as empty.
                if (string.IsNullOrEmpty(this.fileDirectory.Text.Trim()))
                {
                    fileDirectory.ErrorText = "A log directory is required.";
                    return;
                }
                if (!Directory.Exists(this.fileDirectory.Text))
                {
                    fileDirectory.ErrorText = "Not a valid directory.";
                    return;
                }
                fileDirectory.ErrorText = string.Empty;
            }
            else
            {
                fileDirectory.ErrorText = string.Empty;
            }
        }

        /// <summary>
        /// Event handler for fileDirectory validating.  Checks log file directory.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        void fileDirectory_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so focus can leave a box with an error; only OK refuses to
            // save.
            CheckFileLogSettings();
        }

        // Validates the log directory settings.
        bool ValidateLogDirectory()
        {
            this.CheckFileLogSettings();
            // An empty ErrorText is the only sign of validity, so every path in
            // CheckFileLogSettings must assign it.
            return (string.IsNullOrEmpty(this.fileDirectory.ErrorText));
        }

        /// <summary>
        /// CheckedChanged event handler.  Toggles the file log settings based on enabled.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void enableFileLogging_CheckedChanged(object sender, EventArgs e)
        {
            fileDirectory.Enabled = enableFileLogging.Checked;
            browseButton.Enabled = enableFileLogging.Checked;
            CheckFileLogSettings();
        }
    }
}
