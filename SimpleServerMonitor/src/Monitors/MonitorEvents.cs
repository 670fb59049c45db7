using System.Collections.Generic;
using System.Linq;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Keeps the recent monitor events for the clients to poll.
	/// </summary>
	public sealed class MonitorEvents
	{
		#region Static Fields

		private const int MaxEvents = 1000;
		private static readonly MonitorEvents instance = new MonitorEvents();

		#endregion

		#region Fields

		private readonly List<MonitorEventArgs> events = new List<MonitorEventArgs>();

		#endregion

		#region Properties

		/// <summary>Gets the event history instance.</summary>
		public static MonitorEvents Instance
		{
			get { return instance; }
		}

		#endregion

		#region Methods

		/// <summary>Adds an event, dropping the oldest past the limit.</summary>
		internal void Add(MonitorEventArgs e)
		{
			lock (events)
			{
				events.Add(e);
				if (events.Count > MaxEvents)
				{
					events.RemoveAt(0);
				}
			}
		}

		/// <summary>Gets the events whose id is at least <paramref name="start"/>.</summary>
		public IList<MonitorEventArgs> GetEvents(long start)
		{
			lock (events)
			{
				return events.FindAll(e => e.Id >= start);
			}
		}

		/// <summary>Gets the id of the newest event, or 0 when there is none.</summary>
		public long GetLastId()
		{
			lock (events)
			{
				return events.Count == 0 ? 0 : events.Max(e => e.Id);
			}
		}

		/// <summary>Clears the event history.</summary>
		public void ClearEvents()
		{
			lock (events)
			{
				events.Clear();
			}
		}

		#endregion
	}
}
