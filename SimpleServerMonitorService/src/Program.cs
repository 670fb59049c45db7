using System.ServiceProcess;

namespace SimpleServerMonitor.Service
{
	static class Program
	{
		/// <summary>
		/// The start of the service process.
		/// </summary>
		static void Main()
		{
			ServiceBase.Run(new Service());
		}
	}
}
