using System;
using System.Collections.Generic;
using System.Threading;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Runs the checks of the monitors: each enabled monitor right away and then every
	/// <see cref="Monitor.Interval"/> minutes, at most <see cref="ThreadCount"/> checks at once.
	/// </summary>
	public static class MonitorPool
	{
		#region Static Fields

		private static readonly object lockObject = new object();
		private static readonly List<Monitor> monitors = new List<Monitor>();
		private static readonly Dictionary<Monitor, DateTime> nextRun = new Dictionary<Monitor, DateTime>();
		private static readonly HashSet<Monitor> running = new HashSet<Monitor>();
		private static int threadCount = 5;
		private static Timer timer;

		#endregion

		#region Properties

		/// <summary>Gets or sets the number of checks that may run at once.</summary>
		public static int ThreadCount
		{
			get { return threadCount; }
			set { threadCount = value; }
		}

		/// <summary>Gets whether or not the pool is running.</summary>
		public static bool IsRunning
		{
			get { return timer != null; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Starts the pool; every monitor is checked right away.
		/// </summary>
		public static void Start()
		{
			lock (lockObject)
			{
				if (timer != null) return;
				nextRun.Clear();
				timer = new Timer(Tick, null, 0, 1000);
			}
		}

		/// <summary>
		/// Stops the pool; checks already running finish.
		/// </summary>
		public static void Stop()
		{
			lock (lockObject)
			{
				if (timer == null) return;
				timer.Dispose();
				timer = null;
			}
		}

		/// <summary>
		/// Adds a monitor to the pool.
		/// </summary>
		/// <param name="monitor">The monitor.</param>
		public static void Add(IMonitor monitor)
		{
			lock (lockObject)
			{
				monitors.Add((Monitor)monitor);
			}
			if (IsRunning)
			{
				Tick(null);
			}
		}

		private static void Tick(object state)
		{
			lock (lockObject)
			{
				if (timer == null) return;
				foreach (Monitor m in monitors.FindAll(m => m.Disposed))
				{
					monitors.Remove(m);
					nextRun.Remove(m);
				}
				DateTime now = DateTime.UtcNow;
				foreach (Monitor m in monitors)
				{
					DateTime due;
					if (running.Count >= threadCount) break;
					if (running.Contains(m) || !m.Enabled || !m.ServerMonitored.Enabled) continue;
					if (nextRun.TryGetValue(m, out due) && due > now) continue;
					nextRun[m] = now.AddMinutes(m.Interval);
					running.Add(m);
					ThreadPool.QueueUserWorkItem(Run, m);
				}
			}
		}

		private static void Run(object state)
		{
			Monitor m = (Monitor)state;
			try
			{
				m.Check();
			}
			catch (Exception ex)
			{
				ErrorNotifier.NotifyError(m, "checking " + m.DisplayText, ex.Message, ex.StackTrace);
			}
			finally
			{
				lock (lockObject)
				{
					running.Remove(m);
				}
			}
		}

		#endregion
	}
}
