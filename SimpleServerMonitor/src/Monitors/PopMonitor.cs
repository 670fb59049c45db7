using System;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Monitors
{
    /// <summary>
    /// The POP3 monitor responsible for checking POP3 services.
    /// </summary>
    sealed class PopMonitor : Monitor
    {
        MailClientSettings settings;
        /// <summary>
        /// The component responsible for sending the POP3 commands.
        /// </summary>
        private readonly Pops pops = new Pops();

        /// <summary>
        /// Instantiates a new instance of the <see cref="PopMonitor" /> class. 
        /// </summary>
        /// <param name="server">The server to monitor.</param>
        /// <param name="settings">The settings used when interacting with the service.</param>
        /// <param name="enabled">Specifies whether the monitor is enabled.</param>
        public PopMonitor(IServer server, MailClientSettings settings, bool enabled) : base(server, settings.Interval, MonitorType.Pop, enabled)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Gets the name to display for this monitor.
        /// </summary>
        public override string DisplayText
        {
            // For example, port 995 with Secure on shows "POP-995-SSL".
            get { return String.Concat("POP-", settings.Port, (settings.Secure ? "-SSL" : String.Empty)); }
        }

        /// <summary>
        /// Gets/sets the settings associated to this <see cref="Monitor" />.
        /// </summary>
        public override MonitorSettings Settings
        {
            get { return settings; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                settings = (PopSettings)value;
            }
        }

        /// <summary>
        /// Checks the POP service by logging in and then immediately logging out.
        /// </summary>
        protected override QueryResult QueryMonitor()
        {
            // Any session left open from an earlier or interrupted check is closed first, so each
            // query starts a fresh connection with the current settings.
            if (pops.Connected)
            {
                pops.Disconnect();
            }

            pops.MailServer = ServerMonitored.Hostname;
            pops.MailPort = settings.Port;
            pops.AuthMechanism = PopsAuthMechanisms.amUserPassword;
            pops.User = settings.Username;
            pops.Password = settings.Password;
            // Timeout in the settings is in milliseconds, while the component expects whole
            // seconds. Integer division means 1500 becomes 1, and anything below 1000 becomes 0.
            pops.Timeout = settings.Timeout / 1000;

            if (!settings.Secure)
            {
                pops.SSLStartMode = PopsSSLStartModes.sslNone;
            }
            else
            {
                pops.SSLStartMode = PopsSSLStartModes.sslAutomatic;
            }

            try
            {
                // The measured time covers both connecting, which includes login, and
                // disconnecting.
                Watch.Reset();
                Watch.Start();
                pops.Connect();
                pops.Disconnect();
                Watch.Stop();
                long responseTime = Watch.ElapsedMilliseconds;
                return new SuccessfulQuery("Response time: " + responseTime, responseTime);
            }
            catch (IPWorksSSLPopsException ex)
            {
                // The component's error code is appended straight after the message with no
                // separator. Exceptions of other types are not caught here.
                return new UnsuccessfulQuery(ex.Message + ex.Code);
            }
        }

        /// <summary>
        /// Cancels the last POP3 request branch.
        /// </summary>
        protected override void CancelMonitorQuery()
        {
            // Interrupt stops a blocking Connect from another thread, which then ends in the catch
            // below as a failed query.
            pops.Interrupt();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="PopMonitor"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.pops != null)
                {
                    pops.Dispose();
                }
            }
            finally
            {
               base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            return ServerMonitored.Hostname + ", secure: " + settings.Secure + ", interval: " + settings.Interval;
        }
    }
}
