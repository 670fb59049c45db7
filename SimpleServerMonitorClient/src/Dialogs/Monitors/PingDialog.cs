/*
 * Edits one server's PingSettings in a dialog. The constructor copies interval, timeout, packet
 * size and retries into the editors. Each Validating handler rejects text that does not parse or
 * is out of range, and the paired InvalidValue handler supplies the message. IsValid then just
 * checks that no editor has error text. Test builds a fresh PingSettings from the current text,
 * leaving the caller's object untouched, while SetValues parses the text back into that same
 * object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs.Monitors {
    internal sealed partial class PingDialog : MonitorDialog {
        private readonly IServer server;
        private readonly PingSettings settings;

        public PingDialog(IServer server, PingSettings settings, bool enabled, HelpProvider help)
            : base(help) {
            if (settings == null) {
                // Only settings is checked here; it supplies the editor text below and is later
                // written by SetValues.
                throw new ArgumentNullException("settings");
            }

            // The editors assigned below are created in InitializeComponent, so it must run first.
            InitializeComponent();

            this.settings = settings;
            this.server = server;
            monitorEnabled.Checked = enabled;
            interval.Text = settings.Interval.ToString();
            timeout.Text = settings.Timeout.ToString();
            packetSize.Text = settings.PacketSize.ToString();
            retries.Text = settings.Retries.ToString();
            help.SetHelpKeyword(this, "Ping_Monitor.html");
        }

        private void okButton_Click(object sender, EventArgs e) {
            Ok();
        }

        private void testButton_Click(object sender, EventArgs e) {
            if (IsValid()) {
                // A new PingSettings is built so that testing with unsaved values never changes
                // the stored settings.
                Test(server.Hostname, new PingSettings(short.Parse(interval.Text), int.Parse(timeout.Text), int.Parse(retries.Text), int.Parse(packetSize.Text)));
            }
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            Cancel();
        }

        private void timeout_InvalidValue(object sender, InvalidValueExceptionEventArgs e) {
            e.ErrorText = "The timeout must be between 10 and 300,000 ms.";
        }

        private void timeout_Validating(object sender, CancelEventArgs e) {
            int number;
            bool success;
            success = int.TryParse(timeout.Text, out number);
            // Cancelling makes the editor raise InvalidValue, whose handler sets the message; for
            // example, "9" parses but is below 10 and is refused.
            if (!success || number < 10 || number > 300000) {
                e.Cancel = true;
            }
        }

        private void interval_InvalidValue(object sender, InvalidValueExceptionEventArgs e) {
            e.ErrorText = "The interval must be between 1 and 1440 minutes.";
        }

        private void interval_Validating(object sender, CancelEventArgs e) {
            int number;
            bool success;
            success = int.TryParse(interval.Text, out number);
            // The four-digit mask would allow 9999, but this range check rejects anything above
            // 1440.
            if (!success || number < 1 || number > 1440) {
                e.Cancel = true;
            }
        }

        private void packetSize_InvalidValue(object sender, InvalidValueExceptionEventArgs e) {
            e.ErrorText = "The packet size must be between 8 and 1024 bytes.";
        }

        private void packetSize_Validating(object sender, CancelEventArgs e) {
            int number;
            bool success = int.TryParse(packetSize.Text, out number);
            if (!success || number < 8 || number > 1024) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This relies on error text left by failed validation; retries has no Validating handler
        /// in this class.
        /// </summary>
        protected override bool IsValid() {
            return string.IsNullOrEmpty(timeout.ErrorText) && 
                string.IsNullOrEmpty(interval.ErrorText) && 
                string.IsNullOrEmpty(packetSize.ErrorText) &&
                string.IsNullOrEmpty(retries.ErrorText);
        }

        protected override void SetValues() {
            MonitorEnabled = monitorEnabled.Checked;
            // Validation caps interval at 1440, so the parsed value fits in a short.
            settings.Interval = short.Parse(interval.Text);
            settings.Timeout = int.Parse(timeout.Text);
            settings.PacketSize = int.Parse(packetSize.Text);
            settings.Retries = int.Parse(retries.Text);
        }
    }
}
