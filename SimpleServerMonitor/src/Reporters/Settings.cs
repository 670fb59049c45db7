using System;
using SimpleServerMonitor.Properties;

namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Reporter settings; a changed value raises <see cref="SettingsChanged"/>. Remoted, so a
	/// client's changes reach the service's objects.
	/// </summary>
	public class Settings : MarshalByRefObject, IReporterSettings
	{
		private bool enabled;

		/// <summary>Occurs when the reporter settings have changed.</summary>
		public event EventHandler<EventArgs> SettingsChanged;

		/// <summary>Gets or sets whether the reporter is enabled.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set { Set(ref enabled, value); }
		}

		/// <summary>Stores a value, raising <see cref="SettingsChanged"/> when it differs.</summary>
		protected void Set<T>(ref T field, T value)
		{
			if (Equals(field, value)) return;
			field = value;
			EventHandler<EventArgs> handler = SettingsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>Settings of the log file reporter.</summary>
	public sealed class LogSettings : Settings, ILogSettings
	{
		private string directory = string.Empty;

		/// <summary>Gets or sets the directory to log the file to.</summary>
		public string Directory
		{
			get { return directory; }
			set { Set(ref directory, value); }
		}
	}

	/// <summary>Settings of the e-mail reporter; the texts start as the resource texts.</summary>
	public sealed class EmailSettings : Settings, IEmailSettings
	{
		private string hostname = string.Empty;
		private int port = 25;
		private string emailTo = string.Empty;
		private string emailFrom = string.Empty;
		private bool authenticate;
		private string username = string.Empty;
		private string password = string.Empty;
		private bool secure;
		private string failureSubject = Resources.FailureSubject;
		private string recoverySubject = Resources.RecoverySubject;
		private string failureBody = Resources.FailureBody;
		private string recoveryBody = Resources.RecoveryBody;

		public string Hostname { get { return hostname; } set { Set(ref hostname, value); } }
		public int Port { get { return port; } set { Set(ref port, value); } }
		public string EmailTo { get { return emailTo; } set { Set(ref emailTo, value); } }
		public string EmailFrom { get { return emailFrom; } set { Set(ref emailFrom, value); } }
		public bool Authenticate { get { return authenticate; } set { Set(ref authenticate, value); } }
		public string Username { get { return username; } set { Set(ref username, value); } }
		public string Password { get { return password; } set { Set(ref password, value); } }
		public bool Secure { get { return secure; } set { Set(ref secure, value); } }
		public string FailureSubject { get { return failureSubject; } set { Set(ref failureSubject, value); } }
		public string RecoverySubject { get { return recoverySubject; } set { Set(ref recoverySubject, value); } }
		public string FailureBody { get { return failureBody; } set { Set(ref failureBody, value); } }
		public string RecoveryBody { get { return recoveryBody; } set { Set(ref recoveryBody, value); } }
	}
}
