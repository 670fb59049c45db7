/*
 * Provides throwaway local servers for the tests: a line-based TCP peer with a scripted SMTP
 * variant, and an HTTP peer that answers with queued status codes. Each one binds to the loopback
 * address and serves on a background thread that ends once Dispose closes its listener. Each
 * records what it saw in a public field that the tests read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SimpleServerMonitor.Tests
{
	/// <summary>A line-protocol server on 127.0.0.1 for the tests: sends a greeting, then answers each line.</summary>
	sealed class Peer : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which Port reads back after Start.
		/// </summary>
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		public readonly List<string> Received = new List<string>();

		public Peer(string greeting, Func<string, string> reply)
		{
			listener.Start();
			// Serves one client at a time: it greets the client, records each line under the
			// Received lock, and writes the reply unless it is null, then accepts the next client.
			// Stopping the listener makes AcceptTcpClient throw, which ends the thread.
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						using (TcpClient client = listener.AcceptTcpClient())
						using (var reader = new StreamReader(client.GetStream()))
						using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
						{
							// Lines go out ending in CRLF and are flushed as they are written.
							writer.WriteLine(greeting);
							string line;
							while ((line = reader.ReadLine()) != null)
							{
								lock (Received) Received.Add(line);
								string answer = reply(line);
								if (answer != null) writer.WriteLine(answer);
							}
						}
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		/// <summary>A port that nothing listens on.</summary>
		public static int ClosedPort()
		{
			// Binds a free port and releases it at once, so nothing listens on the returned port.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>An SMTP server that takes every message; its lines land in Received.</summary>
		public static Peer Smtp()
		{
			// This state is shared by every connection to this peer. data is set from DATA until
			// the lone "." line, and auth counts down the two lines after AUTH LOGIN.
			bool data = false;
			int auth = 0;
			return new Peer("220 test", line =>
			{
				// Message lines get no reply; the lone "." ends the message with "250 queued".
				if (data) { if (line == ".") { data = false; return "250 queued"; } return null; }
				// After AUTH LOGIN, auth is 2. The username line takes it to 1 and gets "334
				// pass"; the password line takes it to 0 and gets "235 in".
				if (auth > 0) return --auth == 1 ? "334 pass" : "235 in";
				if (line == "AUTH LOGIN") { auth = 2; return "334 user"; }
				if (line == "DATA") { data = true; return "354 go on"; }
				return line == "QUIT" ? "221 bye" : "250 ok";
			});
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}

namespace SimpleServerMonitor.Tests
{
	/// <summary>An HTTP server on 127.0.0.1 that answers with the queued statuses, then with 200.</summary>
	sealed class HttpPeer : System.IDisposable
	{
		private readonly System.Net.HttpListener listener = new System.Net.HttpListener();
		public readonly System.Collections.Generic.Queue<int> Statuses = new System.Collections.Generic.Queue<int>();
		/// <summary>
		/// A port taken from ClosedPort, because HttpListener needs the port in its prefix before
		/// it starts.
		/// </summary>
		public readonly int Port = Peer.ClosedPort();
		public int Requests;

		public HttpPeer()
		{
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			new System.Threading.Thread(() =>
			{
				try
				{
					while (true)
					{
						var context = listener.GetContext();
						// Counts every request and dequeues its status, falling back to 200 once
						// the queue is empty.
						lock (Statuses)
						{
							Requests++;
							context.Response.StatusCode = Statuses.Count > 0 ? Statuses.Dequeue() : 200;
						}
						context.Response.Close();
					}
				}
				catch (System.Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			// Closing the listener makes GetContext throw, which ends the thread.
			listener.Close();
		}
	}
}
