using System;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Monitors
{
    /// <summary>
    /// The SMTP monitor: connects, logs in when required, and sends a test message when set to.
    /// </summary>
    sealed class SmtpMonitor : Monitor
    {
        SmtpSettings settings;

        /// <summary>
        /// The component responsible for sending the SMTP commands.
        /// </summary>
        private readonly Smtps smtp = new Smtps();

        /// <summary>
        /// Instantiates a new instance of the <see cref="SmtpMonitor" /> class.
        /// </summary>
        /// <param name="server">The server to monitor.</param>
        /// <param name="settings">The settings used when interacting with the service.</param>
        /// <param name="enabled">Specifies whether the monitor is enabled.</param>
        public SmtpMonitor(IServer server, SmtpSettings settings, bool enabled) : base(server, settings.Interval, MonitorType.Smtp, enabled)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Gets the name to display for this monitor.
        /// </summary>
        public override string DisplayText
        {
            get { return String.Concat("SMTP-", settings.Port, (settings.Secure ? "-SSL" : String.Empty)); }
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

                settings = (SmtpSettings)value;
            }
        }

        /// <summary>
        /// Checks the SMTP service.
        /// </summary>
        protected override QueryResult QueryMonitor()
        {
            smtp.MailServer = ServerMonitored.Hostname;
            smtp.MailPort = settings.Port;
            smtp.Timeout = settings.Timeout / 1000;
            smtp.SSLStartMode = settings.Secure ? SmtpsSSLStartModes.sslAutomatic : SmtpsSSLStartModes.sslNone;
            smtp.AuthMechanism = SmtpsAuthMechanisms.amUserPassword;
            smtp.User = settings.AuthRequired ? settings.Username : String.Empty;
            smtp.Password = settings.AuthRequired ? settings.Password : String.Empty;

            try
            {
                Watch.Reset();
                Watch.Start();
                if (settings.SendMessage)
                {
                    smtp.From = settings.EmailFrom;
                    smtp.SendTo = settings.EmailTo;
                    smtp.Subject = "Simple Server Monitor test message";
                    smtp.MessageText = "This message was sent by the SMTP monitor of " + ServerMonitored.Hostname + ".";
                    smtp.Send();
                }
                else
                {
                    smtp.Connect();
                    smtp.Disconnect();
                }
                Watch.Stop();
                long responseTime = Watch.ElapsedMilliseconds;
                return new SuccessfulQuery("Response time: " + responseTime, responseTime);
            }
            catch (IPWorksSSLSmtpsException ex)
            {
                return new UnsuccessfulQuery(ex.Message);
            }
        }

        /// <summary>
        /// Cancels the last SMTP request.
        /// </summary>
        protected override void CancelMonitorQuery()
        {
            smtp.Interrupt();
        }

        /// <summary>
        /// Releases the resources used by the <see cref="SmtpMonitor"/>.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.smtp != null)
                {
                    smtp.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
