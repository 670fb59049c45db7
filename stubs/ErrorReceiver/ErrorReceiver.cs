// Stand-in for the error-report server, which can't be had here. Takes the form that
// ErrorReport.Send posts, appends its fields to a file and to the output, and answers "1".
// Usage: mono ErrorReceiver.exe [prefix, default http://localhost:8089/error/] [file, default error-reports.txt]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

static class ErrorReceiver
{
	static void Main(string[] args)
	{
		string prefix = args.Length > 0 ? args[0] : "http://localhost:8089/error/";
		string file = args.Length > 1 ? args[1] : "error-reports.txt";
		var listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("Receiving error reports at " + prefix + ", kept in " + file);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body;
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
			{
				body = reader.ReadToEnd();
			}
			var form = HttpUtility.ParseQueryString(body);
			var report = new StringBuilder("--- report received " + DateTime.Now.ToString("u") + Environment.NewLine);
			foreach (string key in form.AllKeys)
			{
				report.Append(key).Append(": ").Append(form[key]).Append(Environment.NewLine);
			}
			File.AppendAllText(file, report.ToString());
			Console.Write(report);
			byte[] answer = Encoding.ASCII.GetBytes("1");
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
