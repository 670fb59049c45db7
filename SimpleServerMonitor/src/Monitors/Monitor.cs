using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// The abstract base of every monitor: keeps its state and response times, and raises the
	/// availability events of each scheduled check. Served to clients over .NET Remoting.
	/// </summary>
	public abstract class Monitor : MarshalByRefObject, IMonitor
	{
		#region Static Fields

		private const int MaxResponseTimes = 100;
		private static int count;

		#endregion

		#region Fields

		private readonly int id = Interlocked.Increment(ref count);
		private readonly IServer server;
		private readonly MonitorType type;
		private readonly List<double> responseTimes = new List<double>();
		private short interval;
		private bool enabled;
		private bool failed;
		private bool disposed;
		private long last;

		/// <summary>Times a single query.</summary>
		protected readonly Stopwatch Watch = new Stopwatch();

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="server">The server to monitor.</param>
		/// <param name="interval">The time interval in minutes between checks.</param>
		/// <param name="type">The type of monitor.</param>
		/// <param name="enabled">Whether or not the monitor is enabled.</param>
		protected Monitor(IServer server, short interval, MonitorType type, bool enabled)
		{
			this.server = server;
			this.interval = interval;
			this.type = type;
			this.enabled = enabled;
		}

		#endregion

		#region Properties

		/// <summary>Gets the average response time of the monitor.</summary>
		public long Average
		{
			get
			{
				lock (responseTimes)
				{
					double sum = 0;
					foreach (double t in responseTimes)
					{
						sum += t;
					}
					return responseTimes.Count == 0 ? 0 : (long)(sum / responseTimes.Count);
				}
			}
		}

		/// <summary>Gets the display text.</summary>
		public abstract string DisplayText { get; }

		/// <summary>Gets the settings for this monitor.</summary>
		public abstract MonitorSettings Settings { get; internal set; }

		/// <summary>Gets whether or not this monitor has failed.</summary>
		public bool Failed
		{
			get { return failed; }
		}

		/// <summary>Gets the last response time of the monitor.</summary>
		public long Last
		{
			get { return last; }
		}

		/// <summary>Gets a copy of the recent response times.</summary>
		public IList<double> ResponseTimes
		{
			get
			{
				lock (responseTimes)
				{
					return new List<double>(responseTimes);
				}
			}
		}

		/// <summary>Gets the server being monitored.</summary>
		public IServer ServerMonitored
		{
			get { return server; }
		}

		/// <summary>Gets the name of the service being monitored.</summary>
		public string ServiceName
		{
			get { return type.ToString("G"); }
		}

		/// <summary>Gets the type of monitor.</summary>
		public MonitorType Type
		{
			get { return type; }
		}

		/// <summary>Gets whether or not this monitor has been disposed.</summary>
		public bool Disposed
		{
			get { return disposed; }
		}

		/// <summary>Gets the unique id of this monitor.</summary>
		public int Id
		{
			get { return id; }
		}

		/// <summary>Gets or sets the time interval in minutes between checks.</summary>
		public short Interval
		{
			get { return interval; }
			set { interval = value; }
		}

		/// <summary>Gets or sets whether or not the monitor is enabled; a change raises Activate or Deactivate.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value) return;
				enabled = value;
				Raise(value ? MonitorMessageType.Activate : MonitorMessageType.Deactivate, string.Empty, 0);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Performs the query of the monitored service.
		/// </summary>
		/// <returns>The result of the query.</returns>
		protected abstract QueryResult QueryMonitor();

		/// <summary>
		/// Cancels a running query.
		/// </summary>
		protected abstract void CancelMonitorQuery();

		/// <summary>
		/// Queries the monitored service once; an exception becomes an unsuccessful query.
		/// </summary>
		/// <returns>The result of the query.</returns>
		public QueryResult Query()
		{
			try
			{
				return QueryMonitor();
			}
			catch (Exception ex)
			{
				return new UnsuccessfulQuery(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
			}
		}

		/// <summary>
		/// Runs a scheduled check: a failure is registered only when the retries fail too.
		/// </summary>
		internal void Check()
		{
			QueryResult result = Query();
			for (int i = 0; i < Settings.Retries && result.Status == QueryStatus.Failure && !disposed; ++i)
			{
				result = Query();
			}

			if (disposed || result.Status == QueryStatus.Canceled)
			{
				return;
			}

			if (result.Status == QueryStatus.Failure)
			{
				if (!failed)
				{
					failed = true;
					Raise(MonitorMessageType.Failure, result.Message, 0);
				}
				return;
			}

			last = result.ResponseTime;
			lock (responseTimes)
			{
				responseTimes.Add(last);
				if (responseTimes.Count > MaxResponseTimes)
				{
					responseTimes.RemoveAt(0);
				}
			}

			MonitorMessageType messageType = failed ? MonitorMessageType.Recovery : MonitorMessageType.Success;
			failed = false;
			Raise(messageType, result.Message, last);
		}

		/// <summary>
		/// Resets the state of the monitor to the success state.
		/// </summary>
		public void Reset()
		{
			failed = false;
			Raise(MonitorMessageType.Reset, string.Empty, 0);
		}

		/// <summary>
		/// Sends an event to the event history and the reporters.
		/// </summary>
		private void Raise(MonitorMessageType messageType, string message, long response)
		{
			MonitorEventArgs e = new MonitorEventArgs(server.Id, id, server.Hostname, server.FriendlyName,
				server.Location, Settings.Port, DisplayText, ServiceName, message, response, messageType);
			MonitorEvents.Instance.Add(e);
			ReporterManager.Instance.Report(e);
		}

		/// <summary>
		/// Releases the resources of the monitor.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the resources of the monitor.
		/// </summary>
		/// <param name="disposing">Whether or not managed resources are released.</param>
		protected virtual void Dispose(bool disposing)
		{
			disposed = true;
		}

		/// <summary>
		/// Gives the remoted monitor an infinite lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}
}
