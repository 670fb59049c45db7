using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains settings for a theoretical server.
	/// </summary>
	[Serializable]
	public class ServerSettings
	{
		#region Member Variables

		private string emailTo;
		private string friendlyName;
		private string hostname;
		private string location;
		private string notes;
		private bool overrideEmail;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="hostname">The hostname of the server.</param>
		/// <param name="location">The physical location of the server.</param>
		/// <param name="notes">Informative notes about the server.</param>
		/// <param name="friendlyName">A 'friendly' name for displaying in the UI.</param>
		/// <param name="overrideEmail">Whether or not to override</param>
		/// <param name="emailTo">The email address to send failure and recovery messages to..</param>
		public ServerSettings(string hostname, string location, string notes, string friendlyName,
		                      bool overrideEmail, string emailTo)
		{
			// The fields are assigned directly, so a null location, note, name or email address
			// stays null until its setter is used.
			this.hostname = hostname;
			this.location = location;
			this.notes = notes;
			this.friendlyName = friendlyName;
			this.overrideEmail = overrideEmail;
			this.emailTo = emailTo;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the hostname of the target host.
		/// </summary>
		public string Hostname
		{
			get { return hostname; }
			// Unlike the other string properties, Hostname accepts null as is.
			set { hostname = value; }
		}

		/// <summary>Gets or sets the physical location of the server.</summary>
		public string Location
		{
			get { return location; }
			set
			{
				// Only null is replaced here. An empty string is kept as is, unlike the monitor
				// settings setters.
				if (value == null)
				{
					location = string.Empty;
				}
				else
				{
					location = value;
				}
			}
		}

		/// <summary>Gets or sets informative notes about the server.</summary>
		public string Notes
		{
			get { return notes; }
			set
			{
				if (value == null)
				{
					notes = string.Empty;
				}
				else
				{
					notes = value;
				}
			}
		}

		/// <summary>Gets or sets the 'friendly' name for the server.</summary>
		public string FriendlyName
		{
			get { return friendlyName; }
			set
			{
				if (value == null)
				{
					friendlyName = string.Empty;
				}
				else
				{
					friendlyName = value;
				}
			}
		}

		/// <summary>Gets or sets the email address to send failure and recovery messages to.</summary>
		public string EmailTo
		{
			get { return emailTo; }
			set
			{
				if (value == null)
				{
					emailTo = string.Empty;
				}
				else
				{
					emailTo = value;
				}
			}
		}

		/// <summary>Gets or sets whether or not to override the engine email settings.</summary>
		public bool OverrideEmail
		{
			get { return overrideEmail; }
			set { overrideEmail = value; }
		}

		#endregion
	}
}
