using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using SimpleServerMonitor.Monitors;
using System.Drawing;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// A control that displays monitor information on a chart control. 
    /// </summary>
    internal sealed class SmallMonitorChart : ChartControl, IReporter, IDisposable
    {
        /// <summary>
        /// Keeps the small chart to the most recent response times; the large chart holds more.
        /// </summary>
        private const int MaxChartPoints = 10;
        /// <summary>
        /// The small chart's x values start at 1, unlike the large chart which starts at 0.
        /// </summary>
        private int last = 1;
        private bool reportingEnabled = true;
        private ChartForm chartForm; // Used to display a view of LargeMonitorChart
        private LargeMonitorChart largeChart;   // The chart that is shown in the ChartForm

        private IMonitor monitor;
        private int monitorId;

        // True if this instance has been disposed; otherwise false
        private bool disposed = false;

        // Object to lock on for synchronization to thread shared resources
        private object lockObject = new object();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="monitor">Monitor being listene to.</param>
        public SmallMonitorChart(IMonitor monitor,
            LargeMonitorChart largeChart)
        {
            this.monitor = monitor;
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

            // Add a couple titles to the chart series.
            this.Titles.Add(new ChartTitle());
            this.Titles.Add(new ChartTitle());
            Titles[0].Antialiasing = false;
            Titles[0].Font = new System.Drawing.Font("Tahoma", 8.25F,
                System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, 
                ((byte)(0)));
            Titles[0].TextColor = System.Drawing.Color.Black;
            Titles[1].Antialiasing = false;
            Titles[1].Font = new System.Drawing.Font("Tahoma", 8.25F,
                System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, 
                ((byte)(0)));
            Titles[1].TextColor = System.Drawing.Color.Black;
            this.Size = new System.Drawing.Size(200, 150);

            // Don't display a legend.
            this.Legend.Visible = false;

            // Subscribe to mon itor events.
            Program.eventMonitor.Activate += new MonitorEventHandler(Report);
            Program.eventMonitor.Deactivate += new MonitorEventHandler(Report);
            Program.eventMonitor.Success += new MonitorEventHandler(Report);
            Program.eventMonitor.Failure += new MonitorEventHandler(Report);
            Program.eventMonitor.Recovery += new MonitorEventHandler(Report);
            Program.eventMonitor.Reset += new MonitorEventHandler(Report);

            // Capture double clicks on the chart control to allow the user
            // to see the larger chart.
            this.DoubleClick += new EventHandler(SmallMonitorChart_DoubleClick);

            this.largeChart = largeChart;
            // The large chart lives inside this ChartForm and is created once, then reused for
            // each double click.
            this.chartForm = new ChartForm(this.largeChart);

            // Start plotting the response times from where it left off.
            int start = 0;
            // For example, 25 stored times start at index 15, giving the last 10.
            if (monitor.ResponseTimes.Count > MaxChartPoints)
                start = monitor.ResponseTimes.Count - MaxChartPoints;

            for (int i = start; i < monitor.ResponseTimes.Count; ++i)
                series.Points.Add(new SeriesPoint(last++, 
                    monitor.ResponseTimes[i]));

            // SetTitle also refreshes the large chart's title, so largeChart must be assigned
            // before this call.
            SetTitle();
        }

        /// <summary>
        /// Sets the titles of the chart control.
        /// </summary>
        public void SetTitle()
        {
            if (string.IsNullOrEmpty(monitor.ServerMonitored.FriendlyName))
                Titles[0].Text = monitor.ServerMonitored.Hostname;
            else
                Titles[0].Text = monitor.ServerMonitored.FriendlyName;

            Titles[1].Text = monitor.DisplayText;

            // Keeps the large chart's title in step when the server or monitor name changes.
            this.largeChart.SetTitle();
        }

        /// <summary>
        /// Event handler that is fired when the chart control is double 
        /// clicked.
        /// </summary>
        private void SmallMonitorChart_DoubleClick(object sender, 
            EventArgs e)
        {
            // Show on an already visible form does nothing, so the window is restored and
            // activated afterwards.
            this.chartForm.Show();
            if (this.chartForm.WindowState == FormWindowState.Minimized)
                this.chartForm.WindowState = FormWindowState.Normal;
            this.chartForm.Activate();
        }

        /// <summary>
        /// Reports a monitor event notification.
        /// </summary>
        /// <param name="e">The monitor event notification.</param>
        public void Report(MonitorEventArgs e)
        {
            // Invoke blocks the event monitor's thread until this chart has updated.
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

            if (e.Monitor == monitorId)
            {
                lock (lockObject)
                {
                    // Success changes no colour; the back colour holds the last state reported by
                    // another event type.
                    switch(e.MessageType)
                    {
                        case MonitorMessageType.Failure:
                            this.BackColor = Color.Red;
                            break;

                        case MonitorMessageType.Recovery:
                        case MonitorMessageType.Reset:
                            this.BackColor = Color.White;
                            break;

                        case MonitorMessageType.Activate:
                            this.BackColor = Color.White;
                            break;

                        case MonitorMessageType.Deactivate:
                            this.BackColor = Color.LightGray;
                            break;
                    }

                    // Add the values to the series.
                    if (e.MessageType == MonitorMessageType.Success ||
                        e.MessageType == MonitorMessageType.Recovery)
                    {
                        Series series = Series[0];

                        // Maintain a maximun of N points in the chart.
                        if (series.Points.Count >= MaxChartPoints)
                            series.Points.RemoveAt(0);

                        series.Points.Add(new SeriesPoint(last++, e.Response));
                    }
                }
            }
        }

        /// <summary>
        /// Sets whether the chart back color is the active colors or the
        /// inactive color.
        /// </summary>
        /// <param name="active"></param>
        public void SetActiveColor(bool active)
        {
            if (active)
                BackColor = Color.White;
            else
                BackColor = Color.LightGray;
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
                // Enabling or disabling the small chart carries over to the large chart it owns.
                largeChart.ReporterEnabled = value;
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
                if (disposing)
                {
                    // Remove event subscriptions
                    Program.eventMonitor.Activate -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Deactivate -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Success -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Failure -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Recovery -= 
                        new MonitorEventHandler(Report);
                    Program.eventMonitor.Reset -= 
                        new MonitorEventHandler(Report);

                    // This chart owns the ChartForm and the large chart and disposes both; callers
                    // must not dispose the large chart separately.
                    if (chartForm != null)
                    {
                        chartForm.Dispose();
                        chartForm = null;
                    }

                    if (this.largeChart != null)
                    {
                        this.largeChart.Dispose();
                        this.largeChart = null;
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
