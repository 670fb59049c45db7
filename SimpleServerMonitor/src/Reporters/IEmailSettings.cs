namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Defines settings variables for the email reporter.
	/// </summary>
	public interface IEmailSettings : IReporterSettings
	{
		/// <summary>
		/// Gets or sets the hostname of the SMTP server to send the message through.
		/// </summary>
		/// <value>The hostname of the SMTP server to send the email message through.</value>
		string Hostname { get; set; }

		/// <summary>
		/// Gets or sets the port to connect to the SMTP server on.
		/// </summary>
		/// <value>The port to connect to the SMTP server on.</value>
		int Port { get; set; }

		/// <summary>
		/// Gets or sets the email address to send the message to.
		/// </summary>
		/// <value>The email address to send the message to.</value>
		string EmailTo { get; set; }

		/// <summary>
		/// Gets or sets the email address to send the message from.
		/// </summary>
		/// <value>The email address to send the message from.</value>
		string EmailFrom { get; set; }

		/// <summary>
		/// Gets or sets whether or not authentication is required to send email messages.
		/// </summary>
		/// <value>Whether or not authentication is required to send email messages.</value>
		bool Authenticate { get; set; }

		/// <summary>
		/// Gets or sets the username to use to authenticate with the SMTP service.
		/// </summary>
		/// <value>The username to use to authenticate with the SMTP service.</value>
		string Username { get; set; }

		/// <summary>
		/// Gets or sets the password to use to authenticate with the SMTP service.
		/// </summary>
		/// <value>The password to use to authenticate with the SMTP service.</value>
		string Password { get; set; }

		/// <summary>
		/// Gets or sets whether or not to use a secure connection.
		/// </summary>
		/// <value>Whether or not to use a secure connection to the SMTP server.</value>
		bool Secure { get; set; }

		/// <summary>
		/// Gets or sets the email message subject to use for failure messages.
		/// </summary>
		/// <value>The email message subject to use for failure messages.</value>
		string FailureSubject { get; set; }

		/// <summary>
		/// Gets or sets the email message subject to use for recovery messages.
		/// </summary>
		/// <value>The email message subject to use for recovery messages.</value>
		string RecoverySubject { get; set; }

		/// <summary>
		/// Gets or sets the email message body to use for failure messages.
		/// </summary>
		/// <value>The email message body to use for failure messages.</value>
		string FailureBody { get; set; }

		/// <summary>
		/// Gets or sets the email message body to use for recovery messages.
		/// </summary>
		/// <value>The email message body to use for recovery messages.</value>
		string RecoveryBody { get; set; }
	}
}
