using System;
using System.Text;
using System.Windows.Forms;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Client.Reporters
{
    /// <summary>
    /// Event reporter that displays a temporary pop up window in the bottom
    /// right corner of the desktop with monitor event information.
    /// </summary>
    internal sealed class PopUpReporter : Reporter
    {
        // The main form.
        private Form form;

        // The window used to display the information.
        private PopUp popup;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">The main application form.</param>
        /// <param name="autoClose">True to close the form after a specified
        /// timeout has elapsed.</param>
        /// <param name="timeout">The time in seconds to display the form
        /// before it automcatically closes.</param>
        /// <param name="openApp">True if the application should be opened
        /// when the pop up window is clicked; otherwise false.</param>
        public PopUpReporter(Form form, bool autoClose, int timeout,
            bool openApp)
        {
            this.form = form;
            // One PopUp is created up front and reused for every report, so a new event overwrites
            // the text of the previous one.
            popup = new PopUp(form, autoClose, timeout, openApp);
        }

        /// <summary>
        /// Reports an event to the specified target.
        /// </summary>
        /// <param name="e">The event being reported.</param>
        protected override void DoReport(MonitorEventArgs e)
        {
            // Without a form there is no UI thread to marshal to, so the reporter disables itself
            // instead of failing on every event.
            if (form == null)
            {
                ReporterEnabled = false;
                return;
            }

            if (form.InvokeRequired)
            {
                // Invoke the form thread
                MonitorEventHandler method = new MonitorEventHandler(DoReport);
                // BeginInvoke returns at once, so the polling thread is not held while the popup
                // is built and shown.
                form.BeginInvoke(method, new object[]{e});
                return;
            }

            // Formatting runs on the form's thread only, after the InvokeRequired branch above.
            StringBuilder builder = new StringBuilder(1024);

            // Show if the monitor failed or recovered
            if (e.MessageType == MonitorMessageType.Failure)
                builder.Append("Monitor Failed\r\n");
            else if (e.MessageType == MonitorMessageType.Recovery)
                builder.Append("Monitor Recoverd\r\n");

            // Show the time.
            builder.Append("Time: ").Append(DateTime.Now.ToString("g"));

            // Show the friendly name if configured.
            string server = string.IsNullOrEmpty(e.FriendlyName) ? 
                e.Hostname : e.FriendlyName;
            // Falls back to the host name when no friendly name is set, matching the chart titles.
            builder.Append("\r\nServer: ").Append(server);

            // Show the location of the server if configured.
            if (!string.IsNullOrEmpty(e.Location))
                builder.Append("\r\nLocation: ").Append(e.Location);
            
            // Show the monitor being used.
            builder.Append("\r\nMonitor: ").Append(e.DisplayText);
            
            // Show the port number.
            builder.Append("\r\nPort: ").Append(e.Port);
            
            // Show the message.
            builder.Append("\r\nMessage: ").Append(e.Message);

            // Setting Message resizes and repositions the window, so it must come before Display.
            popup.Message = builder.ToString();
            popup.Display();
        }

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The PopUp cancels a user's close, so it is disposed, which also disposes its timer.
                if (disposing && popup != null)
                {
                    popup.Dispose();
                    popup = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
