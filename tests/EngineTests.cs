/*
 * Runs each monitor type once against local peers through ServerManager.TestSettings. It then lets
 * MonitorPool check a failing and recovering HTTP peer on its own schedule. The assembly attribute
 * turns off parallel runs for the whole test assembly, since the tests share the ServerManager,
 * MonitoringSettings and MonitorPool singletons and the Program globals. Each protocol test pairs
 * a success with a failure: a refused login, an error status or a port nobody listens on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleServerMonitor.Tests
{
	public class MonitorTests
	{
		private static QueryResult Test(MonitorSettings settings)
		{
			return ServerManager.Instance.TestSettings("127.0.0.1", settings);
		}

		[Fact]
		public void PingChecksTheHost()
		{
			var settings = new PingSettings(1, 3000, 0, 32);
			Assert.Equal(QueryStatus.Success, Test(settings).Status);
			// .invalid is a reserved top-level domain, so the name never resolves and the ping
			// must fail.
			Assert.Equal(QueryStatus.Failure, ServerManager.Instance.TestSettings("no-such-host.invalid", settings).Status);
		}

		[Fact]
		public void HttpSucceedsOnOkAndFailsOnErrorStatus()
		{
			using (var peer = new HttpPeer())
			{
				// The first request gets 500, and the failure message must name it. The queue is
				// then empty, so the second request gets 200.
				peer.Statuses.Enqueue(500);
				var settings = new HttpSettings(1, 5000, peer.Port, false, 0, HttpMethod.Get, "status?a=1");
				QueryResult failed = Test(settings);
				Assert.Equal(QueryStatus.Failure, failed.Status);
				Assert.Contains("500", failed.Message);
				Assert.Equal(QueryStatus.Success, Test(settings).Status);
			}
		}

		[Fact]
		public void FtpLogsOnAndRefusesABadLogin()
		{
			// Answers USER with 331, only "PASS good" with 230, QUIT with 221 and anything else
			// with 530, so the same settings succeed or fail by the password alone.
			using (var peer = new Peer("220 ftp", l => l.StartsWith("USER") ? "331 pass" :
				l == "PASS good" ? "230 in" : l == "QUIT" ? "221 bye" : "530 Login incorrect."))
			{
				var settings = new FtpSettings(1, 5000, peer.Port, false, 0, false, "user", "good", true);
				Assert.Equal(QueryStatus.Success, Test(settings).Status);
				settings.Password = "bad";
				QueryResult failed = Test(settings);
				Assert.Equal(QueryStatus.Failure, failed.Status);
				Assert.Contains("530", failed.Message);
			}
		}

		[Fact]
		public void SmtpConnectsSendsAndFailsOnAClosedPort()
		{
			using (var peer = Peer.Smtp())
			{
				var settings = new SmtpSettings(1, 5000, peer.Port, false, 0, false, null, null, false, null, null);
				Assert.Equal(QueryStatus.Success, Test(settings).Status);
				// Without the send flag, the monitor talks to the server but never starts a
				// message.
				Assert.DoesNotContain("DATA", peer.Received);

				// With authentication and addresses set, the peer sees the AUTH LOGIN exchange and
				// both envelope lines.
				settings = new SmtpSettings(1, 5000, peer.Port, false, 0, true, "me", "pw", true, "to@test", "from@test");
				Assert.Equal(QueryStatus.Success, Test(settings).Status);
				Assert.Contains("AUTH LOGIN", peer.Received);
				Assert.Contains("RCPT TO:<to@test>", peer.Received);
				Assert.Contains("MAIL FROM:<from@test>", peer.Received);
			}
			// ClosedPort gives a port that was just released, so the connection is refused.
			var closed = new SmtpSettings(1, 5000, Peer.ClosedPort(), false, 0, false, null, null, false, null, null);
			Assert.Equal(QueryStatus.Failure, Test(closed).Status);
		}

		[Fact]
		public void PopLogsInAndRefusesABadPassword()
		{
			// Every line gets +OK except "PASS bad", whose -ERR reply must head the failure
			// message.
			using (var peer = new Peer("+OK pop", l => l == "PASS bad" ? "-ERR invalid login" : "+OK"))
			{
				Assert.Equal(QueryStatus.Success, Test(new PopSettings(1, 5000, peer.Port, false, 0, "u", "good")).Status);
				QueryResult failed = Test(new PopSettings(1, 5000, peer.Port, false, 0, "u", "bad"));
				Assert.Equal(QueryStatus.Failure, failed.Status);
				Assert.StartsWith("-ERR invalid login", failed.Message);
			}
		}

		[Fact]
		public void ImapLogsInAndRefusesABadPassword()
		{
			// Echoes the client's tag, the first word of each line. A line holding "bad" in quotes
			// gets the tag with NO; any other line gets an untagged line, then the tag with OK.
			// For example, a line starting "T1" with the bad password gets "T1 NO denied".
			using (var peer = new Peer("* OK imap", l => l.Contains("\"bad\"") ? l.Split(' ')[0] + " NO denied" :
				"* untagged\r\n" + l.Split(' ')[0] + " OK done"))
			{
				Assert.Equal(QueryStatus.Success, Test(new ImapSettings(1, 5000, peer.Port, false, 0, "u", "good")).Status);
				Assert.Equal(QueryStatus.Failure, Test(new ImapSettings(1, 5000, peer.Port, false, 0, "u", "bad")).Status);
			}
		}

		[Fact]
		public void TcpPortIsCheckedByConnecting()
		{
			// The peer only greets and never answers, so success rests on the connection alone.
			using (var peer = new Peer("hello", l => null))
			{
				Assert.Equal(QueryStatus.Success, Test(new CustomSettings(1, 5000, peer.Port, false, 0, "svn")).Status);
			}
			Assert.Equal(QueryStatus.Failure, Test(new CustomSettings(1, 5000, Peer.ClosedPort(), false, 0, "svn")).Status);
		}
	}

	public class PoolTests
	{
		/// <summary>
		/// Polls the shared event list from id start for up to 100 × 100 ms = 10 s. It returns this
		/// monitor's events as soon as one of the wanted type is among them, and otherwise throws
		/// TimeoutException.
		/// </summary>
		private static List<MonitorEventArgs> WaitFor(long start, int monitor, MonitorMessageType type)
		{
			for (int i = 0; i < 100; ++i)
			{
				var events = ServerManager.Instance.GetEvents(start).Where(e => e.Monitor == monitor).ToList();
				if (events.Any(e => e.MessageType == type)) return events;
				Thread.Sleep(100);
			}
			throw new TimeoutException(type + " never came");
		}

		[Fact]
		public void FailingThenRecoveringPeerGivesFailureThenRecoveryAfterRetries()
		{
			using (var peer = new HttpPeer())
			{
				IServer server = ServerManager.Instance.CreateServer(new ServerSettings("127.0.0.1", "lab", "", "web", false, ""), true);
				try
				{
					// Events from earlier tests have lower ids, so only this test's events count.
					long start = ServerManager.Instance.GetLastEventId() + 1;
					// The two queued 500s fail both the first request and its retry, so the first
					// check ends in Failure after 2 requests.
					peer.Statuses.Enqueue(500);
					peer.Statuses.Enqueue(500);
					MonitorPool.Stop();
					IMonitor monitor = ServerManager.Instance.CreateMonitor(server.Id,
						new HttpSettings(1, 5000, peer.Port, false, 1, HttpMethod.Head, ""), true);
					MonitorPool.Start();
					var events = WaitFor(start, monitor.Id, MonitorMessageType.Failure);
					Assert.Equal(2, peer.Requests);
					Assert.True(monitor.Failed);

					// one more failure, then the retry succeeds: the monitor recovers
					peer.Statuses.Enqueue(503);
					// Restarting the pool leads to the next check: 503, then 200 on the retry.
					// That brings the total to 4 requests and gives Recovery after the Failure.
					MonitorPool.Stop();
					MonitorPool.Start();
					events = WaitFor(start, monitor.Id, MonitorMessageType.Recovery);
					Assert.Equal(new[] { MonitorMessageType.Failure, MonitorMessageType.Recovery }, events.Select(e => e.MessageType).ToArray());
					Assert.Equal(4, peer.Requests);
					Assert.False(monitor.Failed);
				}
				finally
				{
					// Leaves the pool stopped and the shared manager without this server.
					MonitorPool.Stop();
					ServerManager.Instance.RemoveServer(server.Id);
				}
			}
		}
	}
}
