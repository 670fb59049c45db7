using System;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Monitors
{
    /// <summary>
    /// The IMAP monitor responsible for checking IMAP services.
    /// </summary>
    sealed class ImapMonitor : Monitor
    {
        ImapSettings settings;

        /// <summary>
        /// The component responsible for sending the IMAP commands.
        /// </summary>
        private readonly Imaps imap = new Imaps();

        /// <summary>
        /// Instantiates a new instance of the <see cref="ImapMonitor" /> class.
        /// </summary>
        /// <param name="server">The server to monitor.</param>
        /// <param name="settings">The settings used when interacting with the service.</param>
        /// <param name="enabled">Specifies whether the monitor is enabled.</param>
        public ImapMonitor(IServer server, ImapSettings settings, bool enabled) : base(server, settings.Interval, MonitorType.Imap, enabled)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Gets the name to display for this monitor.
        /// </summary>
        public override string DisplayText
        {
            get { return String.Concat("IMAP-", settings.Port, (settings.Secure ? "-SSL" : String.Empty)); }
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

                settings = (ImapSettings)value;
            }
        }

        /// <summary>
        /// Checks the IMAP service by logging in and then immediately logging out.
        /// </summary>
        protected override QueryResult QueryMonitor()
        {
            if (imap.Connected)
            {
                imap.Disconnect();
            }

            imap.MailServer = ServerMonitored.Hostname;
            imap.MailPort = settings.Port;
            imap.User = settings.Username;
            imap.Password = settings.Password;
            imap.Timeout = settings.Timeout / 1000;
            imap.SSLStartMode = settings.Secure ? ImapsSSLStartModes.sslAutomatic : ImapsSSLStartModes.sslNone;

            try
            {
                Watch.Reset();
                Watch.Start();
                imap.Connect();
                imap.Disconnect();
                Watch.Stop();
                long responseTime = Watch.ElapsedMilliseconds;
                return new SuccessfulQuery("Response time: " + responseTime, responseTime);
            }
            catch (IPWorksSSLImapsException ex)
            {
                return new UnsuccessfulQuery(ex.Message);
            }
        }

        /// <summary>
        /// Cancels the last IMAP request.
        /// </summary>
        protected override void CancelMonitorQuery()
        {
            imap.Interrupt();
        }

        /// <summary>
        /// Releases the resources used by the <see cref="ImapMonitor"/>.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.imap != null)
                {
                    imap.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
