using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs.Monitors
{
    /// <summary>
    /// The dialog used for creating or editing an HTTP monitor.
    /// </summary>
    sealed partial class HttpDialog : MonitorDialog
    {
        #region Private Fields

        private string urlBase;
        private readonly IServer server;
        private readonly HttpSettings settings;

        #endregion

        #region Constructor

        /// <summary>
        /// A constructor.
        /// </summary>
        /// <param name="server">A reference to the server being monitored.  This object is used to retrieve the hostname.</param>
        /// <param name="settings">The settings to apply to the dialog box.</param>
        /// <param name="enabled">Is the monitor enabled true or false.</param>
        /// <param name="help">A helper object for implementing help.</param>
        public HttpDialog(IServer server, HttpSettings settings, bool enabled, HelpProvider help)
            : base(help)
        {
            /* sanitytest */
            if (settings == null)
            {
                // Settings are written back in SetValues, so a null value would only fail later;
                // it is rejected here instead. The server is not checked, yet its Hostname is read
                // below.
                throw new ArgumentNullException(paramName: nameof(settings));
            }
            /* Required by designer */
            InitializeComponent();
            /* Store settins, server */
            this.settings = settings;
            this.server = server;
            /* Set UI value */
            monitorEnabled.Checked = enabled;
            /* Set parameters */
            interval.Text = settings.Interval.ToString();
            timeout.Text = settings.Timeout.ToString();
            // The checkbox's handler sets the scheme's default port, so the stored port comes after it.
            useHttps.Checked = settings.Secure;
            port.Text = settings.Port.ToString();
            query.Text = settings.Query;
            // Relies on the same index-to-HttpMethod order as SetValues; reordering the radio
            // items would change the saved method.
            request.SelectedIndex = (int)settings.Method;
            /* Set retries */
            retries.Text = settings.Retries.ToString();
            /* Set the URL */
            urlBase = (settings.Secure ? "https://" : "http://") + server.Hostname + ":" + settings.Port;
            SetUrl();
            /* Help topic */
            help.SetHelpKeyword(this, "HTTP_Monitor.html");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This methods is used to update the UI.  It updates the dependent text box (url) to reflect the state of the parent text box (query).
        /// </summary>
        private void SetUrl()
        {
            monitored.Text = urlBase + "/" + query.Text;
        }

        /// <summary>
        /// This event handler updates the dependent URL text box whenever the query changes.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        private void query_TextChanged(object sender, EventArgs e)
        {
            SetUrl();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The event handler for the cancel button.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Event handler that sets the values according to the enabled status of different controls.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            Ok();
        }

        /// <summary>
        /// The event handler for the test button.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void testButton_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                // Builds a fresh HttpSettings from the editors instead of writing into the stored
                // settings, so a trial run never alters the monitor being edited. The parsing
                // relies on IsValid having found no editor error; if interval holds more than
                // 32767, short.Parse throws here.
                Test(server.Hostname, new HttpSettings(short.Parse(interval.Text), int.Parse(timeout.Text), int.Parse(port.Text), useHttps.Checked, int.Parse(retries.Text), (HttpMethod)request.SelectedIndex, query.Text.Trim()));
            }
        }

        /// <summary>
        /// Event handler that sets the default port value according to the HTTP vs HTTPS checkbox.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void useHttps_CheckedChanged(object sender, EventArgs e)
        {
            if (useHttps.Checked)
            {
                // Switching the checkbox always overwrites any custom port with the scheme
                // default, so a user who wants HTTPS on another port must tick the box first and
                // then edit the port.
                port.Text = "443";
            }
            else
            {
                port.Text = "80";
            }
            // Setting port.Text above already raises port_EditValueChanged, which rebuilds urlBase
            // with the old checkbox state still visible only if the order changes; rebuilding here
            // after the port is set keeps scheme and port in step.
            urlBase = (useHttps.Checked ? "https://" : "http://") + server.Hostname + ":" + port.Text;
            SetUrl();
        }

        /// <summary>
        /// The event handler for invalid values in the timeout editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void timeout_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The timeout must be between 10 and 300,000 ms.";
        }

        /// <summary>
        /// The event handler for validating the timeout editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void timeout_Validating(object sender, CancelEventArgs e)
        {
            // A non-number, or anything outside 10 to 300000, cancels the event and keeps focus in
            // the editor; the range matches the message in timeout_InvalidValue.
            if (!Int32.TryParse(s: timeout.Text, result: out Int32 value) || value < 10 || value > 300000)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The event handler for invalid values in the interval editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void interval_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The interval must be between 1 and 1440 minutes.";
        }

        /// <summary>
        /// The event handler for validating the interval editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void interval_Validating(object sender, CancelEventArgs e)
        {
            // Accepts 1 to 1440 minutes, that is at most one check per day; this also keeps the
            // value within the short that SetValues parses it into.
            if (!Int32.TryParse(s: interval.Text, result: out Int32 value) || value < 1 || value > 1440)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The event handler for invalid values in the port editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void port_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = "The port number must be between 1 and 65535.";
        }

        /// <summary>
        /// The event handler for validating the port editor.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void port_Validating(object sender, CancelEventArgs e)
        {
            // Accepts 1 to 65535, the range of a TCP port; 0 and empty text are refused.
            if (!Int32.TryParse(s: port.Text, result: out Int32 value) || value < 1 || value > 65535)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region MonitorDialog Overrides

        /// <summary>
        /// Overrides the IsValid method in the base class.
        /// </summary>
        /// <returns>True if the inputed values (enabled fields) are valid.</returns>
        protected override bool IsValid()
        {
            /* Check editors for errors */
            if (!string.IsNullOrEmpty(timeout.ErrorText) || !string.IsNullOrEmpty(interval.ErrorText) || !string.IsNullOrEmpty(port.ErrorText) || !string.IsNullOrEmpty(retries.ErrorText))
            {
                // Only the editors' ErrorText is checked, so a field counts as valid as long as no
                // error is shown against it.
                return false;
            }
            /* Success */
            return true;
        }

        /// <summary>
        /// This method sets the values according to the settings chosen by the user.
        /// </summary>
        protected override void SetValues()
        {
            /* Monitor Enabled */
            MonitorEnabled = monitorEnabled.Checked;
            /* Fields */
            settings.Interval = short.Parse(interval.Text);
            settings.Timeout = int.Parse(timeout.Text);
            settings.Port = int.Parse(port.Text);
            settings.Secure = useHttps.Checked;
            // The query is trimmed before saving, so leading or trailing spaces shown in the
            // monitored address are not kept.
            settings.Query = query.Text.Trim();
            // The cast relies on the radio items' order (Head, Get, Post) matching the HttpMethod
            // values 0, 1 and 2.
            settings.Method = (HttpMethod)request.SelectedIndex;
            settings.Retries = int.Parse(retries.Text);
        }

        #endregion

        /// <summary>
        /// Keeps the shown address in step with every edit of the port, including the ones made by
        /// useHttps_CheckedChanged.
        /// </summary>
        private void port_EditValueChanged(object sender, EventArgs e)
        {
            // port.Text is used as typed, so an out-of-range value appears in the address until
            // validation stops the user leaving the editor.
            urlBase = (useHttps.Checked ? "https://" : "http://") + server.Hostname + ":" + port.Text;
            SetUrl();
        }
    }
}
