using System;
using System.Collections.Generic;
using System.Threading;
using SimpleServerMonitor.Monitors;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Reporters
{
    /// <summary>
    /// Issues alerts via e-mail messages.
    /// </summary>
    public sealed class EmailReporter : Reporter
    {
        /// <summary>
        /// Lock object.
        /// </summary>
        readonly object lockObject = new object();

        /// <summary>
        /// The object used to send e-mail messages.
        /// </summary>
        readonly Smtps mailServer = new Smtps();

        /// <summary>
        /// The body text used when the monitored service fails.
        /// </summary>
        string failureBody;

        /// <summary>
        /// The subject line sent when the monitored service fails.
        /// </summary>
        string failureSubject;

        /// <summary>
        /// The email address to send the notification to.
        /// </summary>
        string mailTo;

        /// <summary>
        /// A message queue so we can send emails synchronously.
        /// </summary>
        readonly Queue<MonitorEventArgs> queue = new Queue<MonitorEventArgs>();

        /// <summary>
        /// The processing thread that actually sends out the emails.
        /// </summary>
        readonly Thread processingThread;

        /// <summary>
        /// Flag specifies whether the thread loop is still running.
        /// </summary>
        bool running = true;

        /// <summary>
        /// The body text used when the monitored service recovers.
        /// </summary>
        string recoveryBody;

        /// <summary>
        /// The subject line sent when the monitored service recovers.
        /// </summary>
        string recoverySubject;

        /// <summary>
        /// Instantiates a new instance of the <see cref="EmailReporter" /> class.
        /// </summary>
        /// <param name="server">The relay SMTP server.</param>
        /// <param name="port">The port used by the server.</param>
        /// <param name="mailTo">The email address to send the notification to.</param>
        /// <param name="emailFrom">The email address to send the notification from.</param>
        /// <param name="useAuth">Whether to use authentication.</param>
        /// <param name="username">The username if <paramref name="useAuth"/> is <see langword="true"/>.</param>
        /// <param name="password">The password if <paramref name="useAuth"/> is <see langword="true"/>.</param>
        /// <param name="useSsl">Whether to use SSL or some other form of encryption.</param>
        /// <param name="failureSubject">The subject line sent when the monitored service fails.</param>
        /// <param name="recoverySubject">The subject line sent when the monitored service recovers.</param>
        /// <param name="failureBody">The body text used when the monitored service fails.</param>
        /// <param name="recoveryBody">The body text used when the monitored service recovers.</param>
        public EmailReporter(string server, int port, string mailTo, string emailFrom,
                             bool useAuth, string username, string password, bool useSsl, string failureSubject, string recoverySubject, string failureBody, string recoveryBody)
        {
            // SSL is only turned off when requested. Otherwise the component keeps its own default
            // start mode, whereas a settings change sets sslAutomatic explicitly.
            mailServer.MailServer = server;
            if (!useSsl)
            {
                mailServer.SSLStartMode = SmtpsSSLStartModes.sslNone;
            }

            mailServer.MailPort = port;
            // Credentials are only applied when authentication is on. When it is off, the
            // component keeps its defaults here, while a settings change clears them to empty
            // strings.
            if (useAuth)
            {
                mailServer.AuthMechanism = SmtpsAuthMechanisms.amUserPassword;
                mailServer.User = username;
                mailServer.Password = password;
            }
            mailServer.From = emailFrom;

            this.failureSubject = failureSubject;
            this.failureBody = failureBody;
            this.recoverySubject = recoverySubject;
            this.recoveryBody = recoveryBody;
            this.mailTo = mailTo;

            // Assign to the reporter settings changed events so we know when our settings have changed.
            MonitoringSettings.Instance.Email.SettingsChanged += new EventHandler<EventArgs>(this.EmailReporterSettings_SettingsChanged);

            // Create the separate messaging thread
            this.processingThread = new Thread(new ThreadStart(this.SendingMessages));
            // It is a background thread so it never keeps the process alive after shutdown.
            this.processingThread.IsBackground = true;
            this.processingThread.Start();
        }

        void EmailReporterSettings_SettingsChanged(object sender, EventArgs e)
        {
            // This takes the same lock that SendMessage holds, so a send never mixes old and new
            // server, address or template values.
            lock (lockObject)
            {
                mailServer.MailServer = MonitoringSettings.Instance.Email.Hostname;
                mailServer.MailPort = MonitoringSettings.Instance.Email.Port;
                mailTo = MonitoringSettings.Instance.Email.EmailTo;
                mailServer.From = MonitoringSettings.Instance.Email.EmailFrom;
                failureSubject = MonitoringSettings.Instance.Email.FailureSubject;
                recoverySubject = MonitoringSettings.Instance.Email.RecoverySubject;
                failureBody = MonitoringSettings.Instance.Email.FailureBody;
                recoveryBody = MonitoringSettings.Instance.Email.RecoveryBody;
                if (MonitoringSettings.Instance.Email.Authenticate)
                {
                    mailServer.User = MonitoringSettings.Instance.Email.Username;
                    mailServer.Password = MonitoringSettings.Instance.Email.Password;
                }
                else
                {
                    // The credentials are cleared rather than left as they are, so turning
                    // authentication off really stops them being sent.
                    mailServer.User = String.Empty;
                    mailServer.Password = String.Empty;
                }

                if (MonitoringSettings.Instance.Email.Secure)
                {
                    mailServer.SSLStartMode = SmtpsSSLStartModes.sslAutomatic;
                }
                else
                {
                    mailServer.SSLStartMode = SmtpsSSLStartModes.sslNone;
                }

                // This is still inside the lock, so a message being sent finishes under the
                // previous enabled state.
                base.ReporterEnabled = MonitoringSettings.Instance.Email.Enabled;
            }
        }

        /// <summary>
        /// Synchronously sends the email message.
        /// </summary>
        private void SendMessage(MonitorEventArgs e)
        {
            bool sent = false;
            // The component and the templates are shared with the settings handler, so the whole
            // build-and-send step runs under one lock.
            lock (lockObject)
            {
                // A Recovery message means the service has recovered. Any other message type uses
                // the failure templates.
                if (e.MessageType == MonitorMessageType.Recovery)
                {
                    mailServer.Subject = ParseString(recoverySubject, e);
                }
                else
                {
                    mailServer.Subject = ParseString(failureSubject, e);
                }
                if (e.MessageType == MonitorMessageType.Recovery)
                {
                    mailServer.MessageText = ParseString(recoveryBody, e);
                }
                else
                {
                    mailServer.MessageText = ParseString(failureBody, e);
                }

                var serverMonitored = Monitors.ServerManager.Instance.LocateServer(e.Server);
                // When the server can no longer be found, the message is dropped without sending
                // and without re-queueing, and the 15-second wait below still applies.
                if (serverMonitored != null)
                {
                    // A server's own address is used only when it is set and the override flag is
                    // on. Otherwise the global recipient gets the alert.
                    if (!String.IsNullOrEmpty(serverMonitored.EmailTo) && serverMonitored.OverrideEmail)
                    {
                        mailServer.SendTo = serverMonitored.EmailTo;
                    }
                    else
                    {
                        mailServer.SendTo = mailTo;
                    }

                    try
                    {
                        mailServer.Send();
                        sent = true;
                    }
                    catch (Exception ex)
                    {
                        ErrorNotifier.NotifyError(this, 
                            "sending e-mail alert. Check your settings.",
                            ex.Message, ex.StackTrace);
                        // A failed message goes back to the end of the queue, so it is retried
                        // after any messages already waiting, and with no limit on the number of
                        // attempts.
                        this.AddMessage(e);
                    }
                }
            }

            // The pause happens outside the lock so that settings updates are not held up while
            // waiting to retry.
            if (!sent)
            {
                // Wait 15 seconds to try and see if we can connect
                Thread.Sleep(15000);
            }
        }

        /// <summary>
        /// Processes the message queue for all messages pending.
        /// </summary>
        private void SendingMessages()
        {
            // The queue is checked inside a loop, so a pulse that comes before the wait, or a
            // wake-up with an empty queue, simply goes round again.
            while (this.running)
            {
                MonitorEventArgs message = null;
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        message = queue.Dequeue();
                    }
                    else
                    {
                        // Monitor.Wait releases the queue lock while it sleeps and takes it back
                        // on waking. The message is only dequeued on the next pass.
                        System.Threading.Monitor.Wait(queue);
                    }
                }

                if (message != null)
                {
                    // The send happens outside the queue lock, so new alerts can still be queued
                    // while a slow SMTP call is running.
                    this.SendMessage(message);
                }
            }
        }

        /// <summary>
        /// Adds a message to the message queue.
        /// </summary>
        /// <param name="e">The message that describes the current status.</param>
        private void AddMessage(MonitorEventArgs e)
        {
            lock (queue)
            {
                queue.Enqueue(e);
                // The pulse is sent while holding the lock, which Monitor requires. It wakes the
                // single processing thread if it is waiting.
                System.Threading.Monitor.Pulse(queue);
            }
        }

        /// <summary>
        /// Issues a single notification.
        /// </summary>
        protected override void DoReport(MonitorEventArgs e)
        {
            this.AddMessage(e);
        }

        /// <summary>
        /// Replaces predefined keywords found in the parameter <paramref name="inStr"/> with their dynamic equivalent.
        /// </summary>
        /// <param name="inStr">The string containing keywords to replace with dynamic values.</param>
        /// <param name="e">The <see cref="MonitorEventArgs" /> containing the current information about the monitored service.</param>
        /// <returns>A string where the dynamic keywords have been replace with their dynamic equivalents.</returns>
        private static string ParseString(string inStr, MonitorEventArgs e)
        {
            // Replacements are applied in order. A value that itself contains a later token, such
            // as %ERROR% inside a name, would be expanded too.
            string parsed = inStr;
            // The "g" format gives the short date and short time in the current culture, so the
            // text of this token depends on the machine's locale.
            parsed = parsed.Replace("%NOW%", DateTime.Now.ToString("g"));
            parsed = parsed.Replace("%NAME%", e.FriendlyName);
            parsed = parsed.Replace("%HOSTNAME%", e.Hostname);
            parsed = parsed.Replace("%LOCATION%", e.Location);
            parsed = parsed.Replace("%MONITOR%", e.DisplayText);
            parsed = parsed.Replace("%PORT%", e.Port.ToString());
            parsed = parsed.Replace("%RESPONSETIME%", e.Response.ToString());
            parsed = parsed.Replace("%ERROR%", e.Message);

            return parsed;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="EmailReporter"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // A disposed reporter no longer follows the settings.
                    MonitoringSettings.Instance.Email.SettingsChanged -= new EventHandler<EventArgs>(this.EmailReporterSettings_SettingsChanged);
                    running = false;
                    // The running flag alone cannot wake a thread blocked in Monitor.Wait, so the
                    // thread is aborted as well.
                    processingThread.Abort();

                    if (mailServer != null)
                    {
                        mailServer.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }
}
