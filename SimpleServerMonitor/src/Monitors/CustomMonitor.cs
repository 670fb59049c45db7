/*
 * Checks that a TCP port on the monitored host accepts a connection, optionally over SSL, and
 * reports how long connecting and disconnecting took. QueryMonitor reads the current
 * CustomSettings on every run, so settings replaced through the Settings setter apply from the
 * next query. One Ipports component serves every query of this monitor and is released in Dispose.
 */
using System;
using nsoftware.IPWorksSSL;

namespace SimpleServerMonitor.Monitors
{
    internal sealed class CustomMonitor : Monitor
    {
        #region Fields
        readonly Ipports tcp = new Ipports();
        CustomSettings settings;
        #endregion
        #region Constructors
        public CustomMonitor(IServer server, CustomSettings settings, bool enabled)
            : base(server, settings.Interval, MonitorType.Custom, enabled)
        {
            this.settings = settings;
        }
        #endregion
        #region Properties
        public override string DisplayText
        {
            get
            {
                return settings.Name + "-" + settings.Port;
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
                // Null is rejected above; a settings object of any other MonitorSettings subtype
                // fails this cast with InvalidCastException.
                settings = (CustomSettings)value;
            }
        }
        #endregion
        #region Methods
        protected override QueryResult QueryMonitor()
        {
            tcp.SSLStartMode = settings.Secure ? IpportsSSLStartModes.sslAutomatic : IpportsSSLStartModes.sslNone;
            // Timeout is kept in milliseconds and the component takes whole seconds, so integer
            // division turns 30000 into 30 and anything under 1000 into 0.
            tcp.Timeout = settings.Timeout / 1000;
            // Reset comes before Start so that the elapsed time of the previous query is not added
            // to this one.
            Watch.Reset();
            Watch.Start();
            // Nothing here catches exceptions, so a refused or timed-out connection leaves this
            // method as an exception rather than as an UnsuccessfulQuery.
            tcp.Connect(ServerMonitored.Hostname, settings.Port);
            tcp.Disconnect();
            Watch.Stop();
            var time = Watch.ElapsedMilliseconds;
            return new SuccessfulQuery("Response time: " + time, time);
        }
        protected override void CancelMonitorQuery()
        {

        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing && tcp != null)
                {
                    tcp.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        public override string ToString()
        {
            return ServerMonitored.Hostname + ", port:" + settings.Port + ", interval: " + settings.Interval;
        }
        #endregion
    }
}
