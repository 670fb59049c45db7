using System;
using System.Windows.Forms;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs.Monitors
{
    /// <summary>
    /// The base of the monitor dialogs: validates, sets the values and tests the settings.
    /// </summary>
    internal abstract class MonitorDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The help provider; each dialog sets its own topic.</summary>
        protected readonly HelpProvider help;

        protected MonitorDialog(HelpProvider help)
        {
            if (help == null)
            {
                throw new ArgumentNullException("help");
            }

            this.help = help;
            help.SetShowHelp(this, true);
            help.SetHelpNavigator(this, HelpNavigator.Topic);
        }

        /// <summary>Gets whether or not the monitor is to be enabled.</summary>
        public bool MonitorEnabled { get; protected set; }

        /// <summary>Gets whether or not every field holds a valid value.</summary>
        protected abstract bool IsValid();

        /// <summary>Writes the fields into the settings.</summary>
        protected abstract void SetValues();

        /// <summary>Validates the fields; when they are valid, sets the values and closes with OK.</summary>
        protected void Ok()
        {
            ValidateChildren();
            if (IsValid())
            {
                SetValues();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>Runs the settings against the host through the service and shows the result.</summary>
        protected void Test(string host, MonitorSettings settings)
        {
            Enabled = false;
            try
            {
                QueryResult result = Program.manager.TestSettings(host, settings);
                if (result.Status == QueryStatus.Success)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Test successful.\r\n" + result.Message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Test failed:\r\n" + result.Message, "Test Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Enabled = true;
            }
        }
    }
}
