using System;
using System.Net.NetworkInformation;

namespace SimpleServerMonitor.Monitors
{
    /// <summary>
    /// This class checks the hostname to determine if it can respond to ICMP ping messages.
    /// </summary>
    internal sealed class PingMonitor : Monitor
    {
        /// <summary>
        /// The buffer assigned when sending the ICMP ping packet.
        /// </summary>
        byte[] buffer;

        /// <summary>
        /// Contains all the settings required for the monitor to function correctly.
        /// </summary>
        PingSettings settings;

        /// <summary>
        /// Instantiates a new instance of the <see cref="PingMonitor" /> class. 
        /// </summary>
        /// <param name="server">The server to monitor.</param>
        /// <param name="settings">The settings used when sending ping messages.</param>
        /// <param name="enabled">Specifies whether the monitor is enabled.</param>
        public PingMonitor(IServer server, PingSettings settings, bool enabled) : base(server, settings.Interval, MonitorType.Ping, enabled)
        {
            // The settings object is stored as given, not copied, so later changes made to it by
            // the caller show up in the next query.
            this.settings = settings;

            // Create a buffer of the size specified in the 'PacketSize' property.
            this.buffer = new byte[settings.PacketSize];
        }

        public override string DisplayText
        {
            get { return "Ping"; }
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

                // The cast throws InvalidCastException unless the settings are PingSettings, so a
                // monitor can never hold another kind of settings.
                settings = (PingSettings)value;
                buffer = new byte[settings.PacketSize];
            }
        }

        /// <summary>
        /// Sends an ICMP message to see if the host responds.
        /// </summary>
        protected override QueryResult QueryMonitor()
        {
            try
            {
                // Wall-clock times are taken on either side of the send so there is a fallback
                // duration if the reported round trip cannot be used.
                DateTime start = DateTime.Now;
                PingReply reply;
                using (var pinger = new Ping())
                {
                    reply = pinger.Send(ServerMonitored.Hostname, settings.Timeout, buffer);
                }
                DateTime end = DateTime.Now;

                var responseTime = reply.RoundtripTime;

                // A reported round trip above 1,000,000 is not used. Instead the elapsed DateTime
                // ticks are reported in milliseconds, so 25,000,000 ticks gives 2,500.
                if (reply.RoundtripTime > 1000000L)
                {
                    responseTime = (end - start).Ticks / TimeSpan.TicksPerMillisecond;
                }

                // A reply that is not successful still carries its status. Only the statuses below
                // get custom wording; every other status is reported by its enum name.
                if (reply.Status == IPStatus.Success)
                {
                    return new SuccessfulQuery("Response time: " + responseTime, responseTime);
                }
                else if (reply.Status == IPStatus.TimedOut)
                {
                    return new UnsuccessfulQuery("Timeout");
                }
                else if (reply.Status == IPStatus.DestinationHostUnreachable)
                {
                    return new UnsuccessfulQuery("Destination Host Unreachable");
                }
                else if (reply.Status == IPStatus.DestinationNetworkUnreachable)
                {
                    return new UnsuccessfulQuery("Destination Network Unreachable");
                }
                else if (reply.Status == IPStatus.DestinationProtocolUnreachable)
                {
                    return new UnsuccessfulQuery("Destination Prohibited");
                }
                else
                {
                    // "G" formats the enum as its name, for example "TtlExpired".
                    return new UnsuccessfulQuery(reply.Status.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                // Ping wraps socket and lookup failures in a PingException, so the inner message
                // usually holds the real cause. Every exception becomes a failed query and never
                // escapes the monitor.
                if (ex.InnerException != null)
                {
                    return new UnsuccessfulQuery(ex.InnerException.Message);
                }
                else
                {
                    return new UnsuccessfulQuery(ex.Message);
                }
            }
        }

        /// <summary>
        /// There is no way to cancel an ongoing ping session is synchronous mode, so we do nothing here.
        /// </summary>
        protected override void CancelMonitorQuery() { }
    }
}
