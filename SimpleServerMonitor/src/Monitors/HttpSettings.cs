using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// The HTTP method to use for an HTTP monitor.
	/// </summary>
	[Serializable]
	public enum HttpMethod
	{
		/// <summary>Perform an HTTP HEAD request.</summary>
		Head = 0,
		/// <summary>Perform an HTTP GET request.</summary>
		Get = 1,
		/// <summary>Perform an HTTP POST request.</summary>
		Post = 2,
		/// <summary>Perform an HTTP PUT request.</summary>
		Put = 3
	}

	/// <summary>
	/// Contains configuration options for an HTTP monitor.
	/// </summary>
	[Serializable]
	public sealed class HttpSettings : MonitorSettings
	{
		#region Member Variables

		private HttpMethod method;
		private string query;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="interval">The time interval for this monitor.</param>
		/// <param name="timeout">The timeout for a single response.</param>
		/// <param name="port">The port to reach on the target host.</param>
		/// <param name="secure">Flag to indicate whether or not to use SSL, TLS, TLS...</param>
		/// <param name="retries">Flag to indicate how many times to retry before a failure is registered.</param>
		/// <param name="method">The HTTP method to use.</param>
		/// <param name="query">The HTTP query to perform.</param>
		public HttpSettings(short interval, int timeout, int port, bool secure, int retries,
		                    HttpMethod method, string query)
			: base(interval, timeout, port, secure, retries)
		{
			this.method = method;
			// Assigning through Query turns a null query into an empty string.
			Query = query;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the HTTP method to use.
		/// </summary>
		public HttpMethod Method
		{
			get { return method; }
			set { method = value; }
		}

		/// <summary>
		/// Gets or sets the HTTP query to perform.
		/// </summary>
		public string Query
		{
			get { return query; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					query = string.Empty;
				}
				else
				{
					query = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// Method is copied as is, so an enum value outside Head to Put survives cloning
			// unchanged.
			return new HttpSettings(Interval, Timeout, Port, Secure, Retries, method, query);
		}

		#endregion
	}
}
