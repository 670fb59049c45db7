/*
 * Checks an FTP server by logging on and straight off again, timing the round trip. Credentials
 * are either anonymous or configured, the mode is passive or active, and TLS is optional and
 * explicit. Before each logon, QueryMonitor copies the current FtpSettings onto the single Ftps
 * component, so changes made through the Settings setter take effect on the next query. Errors
 * raised by the Ftps component become an UnsuccessfulQuery that carries the library's message.
 * CancelMonitorQuery tears down a live connection, and Dispose releases the component.
 */
using System;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Monitors
{
    internal sealed class FtpMonitor : Monitor
    {
        #region Fields
        readonly Ftps ftp = new Ftps();
        FtpSettings settings;
        #endregion
        #region Constructors
        public FtpMonitor(IServer server, FtpSettings settings, bool enabled)
            : base(server, settings.Interval, MonitorType.Ftp, enabled)
        {
            this.settings = settings;
        }
        #endregion
        #region Properties
        public override string DisplayText
        {
            get
            {
                // Example: port 21, passive, secure and not anonymous gives
                // "FTP-21-passive-secure"; port 21, active and anonymous gives
                // "FTP-21-active-anonymous".
                var text = "FTP-" + settings.Port;
                text += (settings.Passive ? "-passive" : "-active");
                text += settings.Secure ? "-secure" : String.Empty;
                text += settings.Anonymous ? "-anonymous" : String.Empty;
                return text;
            }
        }
        public override MonitorSettings Settings 
        { 
            get
            {
                return settings;
            }
            internal set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Null is rejected above; a MonitorSettings of another subtype fails this cast
                // with InvalidCastException.
                settings = (FtpSettings) value;
            }
        }
        #endregion
        #region Methods
        protected override QueryResult QueryMonitor()
        {
            // A connection still open from an earlier query is torn down first, so the logon below
            // starts a fresh session with the settings assigned next.
            if(ftp.Connected)
            {
                CancelMonitorQuery();
            }
            ftp.RemoteHost = ServerMonitored.Hostname;
            ftp.RemotePort = settings.Port;
            // Converts milliseconds to whole seconds by integer division, e.g. 30000 becomes 30
            // and values under 1000 become 0.
            ftp.Timeout = settings.Timeout/1000;
            ftp.Passive = settings.Passive;
            ftp.SSLStartMode = settings.Secure ? FtpsSSLStartModes.sslExplicit : FtpsSSLStartModes.sslNone;
            // In anonymous mode the stored username and password are ignored, and the conventional
            // anonymous user name is sent with a fixed placeholder password.
            if(settings.Anonymous)
            {
                ftp.User = "anonymous";
                ftp.Password = "someone@example.com";
            }
            else
            {
                ftp.User = settings.Username;
                ftp.Password = settings.Password;
            }
            try
            {
                // The stopwatch is reset before starting, so each result measures only this logon
                // and logoff.
                Watch.Reset();
                Watch.Start();
                ftp.Logon();
                ftp.Logoff();
                Watch.Stop();
                var time = Watch.ElapsedMilliseconds;
                return new SuccessfulQuery("Response time: " + time, time);
            }
            catch(IPWorksSSLFtpsException ex)
            {
                return new UnsuccessfulQuery(ex.Message);
            }
        }
        protected override void CancelMonitorQuery()
        {
            // Interrupt is called before Abort.
            ftp.Interrupt();
            ftp.Abort();
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing && ftp != null)
                {
                    ftp.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
