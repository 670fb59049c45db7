using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Whether or not a monitor query was a success.
	/// </summary>
	[Serializable]
	public enum QueryStatus
	{
		/// <summary>The query was a success.</summary>
		Success,
		/// <summary>The query failed.</summary>
		Failure,
		/// <summary>The query did not complete.</summary>
		Canceled
	}

	/// <summary>
	/// Stores result information for a monitor.
	/// </summary>
	[Serializable]
	public abstract class QueryResult
	{
		#region Member Variables

		private readonly string message;
		private readonly long responseTime;
		private readonly QueryStatus status;

		#endregion

		#region Constructors

		/// <summary>Default constructor taking a status and message argument.</summary>
		/// <param name="status">The status of the query.</param>
		/// <param name="message">The message of the query information (typically an error message).</param>
		protected QueryResult(QueryStatus status, string message)
			: this(status, message, 0)
		{
		}

		/// <summary>Default constructor taking a status, message, and response time argument.</summary>
		/// <param name="status">The status of the query.</param>
		/// <param name="message">The message of the query information (typically an error message).</param>
		/// <param name="responseTime">The time it took to resolve the query.</param>
		protected QueryResult(QueryStatus status, string message, long responseTime)
		{
			this.status = status;
			this.message = message;
			this.responseTime = responseTime;
		}

		#endregion

		#region Properties

		/// <summary>Gets the message of the query information.</summary>
		/// <value>The query information.</value>
		public string Message
		{
			get { return message; }
		}

		/// <summary>Gets the result of the query.</summary>
		/// <value>The result of the query.</value>
		public QueryStatus Status
		{
			get { return status; }
		}

		/// <summary>Gets the time it took to resolve the query.</summary>
		/// <value>The time it took to resolve the query. This is only useful in specific situations such as an Http query
		/// where is can be logged for server performance monitoring. In most cases, this will be zero.</value>
		public long ResponseTime
		{
			get { return responseTime; }
		}

		#endregion
	}

	/// <summary>
	/// Result of an unsuccessful query.
	/// </summary>
	[Serializable]
	public sealed class UnsuccessfulQuery : QueryResult
	{
		/// <summary>
		/// Default constructor that takes an error message value.
		/// </summary>
		/// <param name="error">The error.</param>
		public UnsuccessfulQuery(string error)
			: base(QueryStatus.Failure, error)
		{
		}
	}


	/// <summary>
	/// Result of a successful query.
	/// </summary>
	[Serializable]
	public sealed class SuccessfulQuery : QueryResult
	{
		/// <summary>Default constructor.</summary>
		public SuccessfulQuery()
			: base(QueryStatus.Success, string.Empty)
		{
		}

		/// <summary>
		/// Default constructor taking a message and response time. 
		/// </summary>
		/// <param name="message">Some informative message about the successful query.</param>
		/// <param name="time">The time it took to resolve the query.</param>
		public SuccessfulQuery(string message, long time)
			: base(QueryStatus.Success, message, time)
		{
		}
	}

	/// <summary>
	/// Result of a canceled query.
	/// </summary>
	[Serializable]
	public sealed class CanceledQuery : QueryResult
	{
		/// <summary>Default constructor.</summary>
		public CanceledQuery()
			: base(QueryStatus.Canceled, string.Empty)
		{
		}
	}
}
