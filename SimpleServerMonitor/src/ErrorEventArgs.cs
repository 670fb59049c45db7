using System;

namespace SimpleServerMonitor
{
	/// <summary>
	/// Args for the custom error notifier class.
	/// </summary>
	public sealed class ErrorEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="sender">The object sending this error.</param>
		/// <param name="source">The source of the error.</param>
		/// <param name="message">The error message.</param>
		/// <param name="stackTrace">The stack trace information.</param>
		public ErrorEventArgs(object sender, string source, string message, string stackTrace)
		{
			this.source = source;
			this.message = message;
			this.stackTrace = stackTrace;
			this.sender = sender;
		}

		#endregion

		#region Properties

		/// <summary>Gets the sending of the error message.</summary>
		public object Sender
		{
			get { return sender; }
		}

		/// <summary>Gets the source of the error.</summary>
		public string Source
		{
			get { return source; }
		}

		/// <summary>Gets the error message.</summary>
		public string Message
		{
			get { return message; }
		}

		/// <summary>Gets stack trace information.</summary>
		public string StackTrace
		{
			get { return stackTrace; }
		}

		#endregion

		#region Member Variables

		private readonly string source;
		private readonly string message;
		private readonly string stackTrace;
		private readonly object sender;

		#endregion
	}

	/// <summary>
	/// Handles error messages in a more central and organized fashion.
	/// </summary>
	public static class ErrorNotifier
	{
		#region Static Events

		/// <summary>Event that fires when an error is sent.</summary>
		public static event EventHandler<ErrorEventArgs> Error
		{
			// Synchronized accessors lock while adding or removing a handler, so concurrent
			// subscriptions do not overwrite each other.
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { error += value; }
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { error -= value; }
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Traces an error and raises the <see cref="Error"/> event.
		/// </summary>
		/// <param name="sender">The object sending the error.</param>
		/// <param name="source">The source of the error.</param>
		/// <param name="message">The error message.</param>
		/// <param name="stackTrace">The stack trace information.</param>
		public static void NotifyError(object sender, string source, string message, string stackTrace)
		{
			// The handler list is copied into a local first, so a handler removed on another
			// thread between the null check and the call cannot cause a null reference.
			var temp = error;

			// The error is always traced, even when no handler is subscribed.
			System.Diagnostics.Trace.TraceError(
				"Error Notifier:\nsource: " + source + "\nmessage: " + message + "\nstacktrace: " +
				stackTrace);

			if (temp != null)
			{
				// The sender goes both as the event's first argument and inside the args.
				temp(sender, new ErrorEventArgs(sender, source, message, stackTrace));
			}
		}

		#endregion

		#region Private Fields

		private static EventHandler<ErrorEventArgs> error;

		#endregion
	}
}
