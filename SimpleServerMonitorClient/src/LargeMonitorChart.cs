using System;
using DevExpress.XtraCharts;
using SimpleServerMonitor.Monitors;
using System.Drawing;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// A class that charts the response times for a monitored server as
    /// reported by a monitor.
    /// </summary>
    internal sealed class LargeMonitorChart : ChartControl, IReporter, IDisposable
    {
        /// <summary>
        /// Up to this many response times are loaded from history when the chart is built.
        /// </summary>
        private const int MaxChartPoints = 100;

        // True if reporting new event notifications into the chart; otherwise false
        private bool reportingEnabled = true;
        /// <summary>
        /// Running x value for each new point, so bars keep their order after old ones are removed.
        /// </summary>
        private int last = 0;

        private IMonitor monitor;
        private int monitorId;

        // True if this instance has been disposed; otherwise false
        private bool disposed = false;

        // Object to lock on for synchronization to thread shared resources
        private object lockObject = new object();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="monitor">The monitor to generate chart for.</param>
        public LargeMonitorChart(IMonitor monitor)
        {
            this.monitor = monitor;
            // The Id is cached so Report can filter events without going through the monitor
            // object.
            this.monitorId = monitor.Id;

            // Create the chart series.
            Series series = new Series(monitor.ServiceName, ViewType.Bar);
            series.Label.Visible = false;
            this.Series.Add(series);

            // Set the chart settings.
            this.AppearanceName = "Pastel Kit";

            // Configure the Xy charts' diagram to remove axis label text.
            XYDiagram diagram = (XYDiagram)Diagram;
            diagram.AxisX.Label.Visible = false;
            diagram.FillStyle.FillMode = FillMode.Solid;
            diagram.BackColor = Color.White;

            // Configure the chart title.
            Titles.Add(new ChartTitle());
            Titles[0].Antialiasing = false;
            Titles[0].Font = new System.Drawing.Font("Tahoma", 11.25F,
                System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, 
                ((byte)(0)));
            Titles[0].TextColor = System.Drawing.Color.Black;
            SetTitle();

            // Don't display a legend.
            this.Legend.Visible = false;

            // Only Success and Recovery carry response times worth charting, so other events are
            // not subscribed.
            Program.eventMonitor.Success += new MonitorEventHandler(Report);
            Program.eventMonitor.Recovery += new MonitorEventHandler(Report);

            int start = 0;
            // For example, 250 stored times start at index 150, giving the last 100.
            if (monitor.ResponseTimes.Count > MaxChartPoints)
                start = monitor.ResponseTimes.Count - MaxChartPoints;

            for (int i = start; i < monitor.ResponseTimes.Count; ++i)
                series.Points.Add(new SeriesPoint(last++, 
                    monitor.ResponseTimes[i]));
        }

        /// <summary>
        /// Sets the title of the chart.
        /// </summary>
        public void SetTitle()
        {
            if (Titles.Count == 0)
                Titles.Add(new ChartTitle());

            if (string.IsNullOrEmpty(monitor.ServerMonitored.FriendlyName))
                Titles[0].Text = monitor.ServerMonitored.Hostname;
            else
                Titles[0].Text = monitor.ServerMonitored.FriendlyName;

            if (!string.IsNullOrEmpty(monitor.ServerMonitored.Location))
                Titles[0].Text += " : " + monitor.ServerMonitored.Location;

            Titles[0].Text += " : " + monitor.DisplayText;
        }

        /// <summary>
        /// Reports a monitor event notification.
        /// </summary>
        /// <param name="e">The monitor event notification.</param>
        public void Report(MonitorEventArgs e)
        {
            // Events arrive on the event monitor's thread; chart points are changed only on the
            // control's thread.
            if (this.InvokeRequired)
            {
                // Invoke the main form thread; a chart disposed meanwhile takes no more events.
                try
                {
                    this.Invoke(new MonitorEventHandler(Report), new object[]{e});
                }
                catch (InvalidOperationException) when (disposed)
                {
                }
                return;
            }

            // Ignore if disposed or not enabled.
            if (disposed || !reportingEnabled)
                return;

            if (e == null)
                throw new ArgumentNullException("e");

            lock (lockObject)
            {
                if (e.Monitor == monitorId)
                {
                    // Add the values to the series.
                    if (e.MessageType == MonitorMessageType.Success ||
                        e.MessageType == MonitorMessageType.Recovery)
                    {
                        Series series = Series[0];
                        // The check runs before the add, so the series keeps at most
                        // MaxChartPoints points.
                        if (series.Points.Count >= MaxChartPoints)
                            series.Points.RemoveAt(0);

                        series.Points.Add(new SeriesPoint(last++, e.Response));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this reporter is reporting events.
        /// </summary>
        public bool ReporterEnabled
        {
            get
            {
                return reportingEnabled;
            }
            set
            {
                reportingEnabled = value;
            }
        }

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            reportingEnabled = false;
            disposed = true;

            try
            {
                // Unsubscribing uses new delegates of the same method and target, which .NET event
                // removal matches by equality.
                if (disposing)
                {
                    // Remove event subscriptions
                    Program.eventMonitor.Success -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Recovery -= 
                        new MonitorEventHandler(Report);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
