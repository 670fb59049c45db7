using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using SimpleServerMonitor.Client.Dialogs;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// The client program: connects to the service and runs the main window.
    /// </summary>
    internal static class Program
    {
        /// <summary>The service's server manager.</summary>
        internal static IServerManager manager;

        /// <summary>The service's monitoring settings.</summary>
        internal static IMonitoringSettings settings;

        /// <summary>The service's licence manager.</summary>
        internal static ILicenseManager license;

        /// <summary>Polls the service for events and hands them to the client's parts.</summary>
        internal static LocalEventMonitor eventMonitor;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => ShowError(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => ShowError(e.ExceptionObject as Exception);
            try
            {
                Connect();
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>Gets the service's objects over the IPC channel and starts the event monitor.</summary>
        private static void Connect()
        {
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            manager = (IServerManager)Activator.GetObject(typeof(IServerManager), "ipc://ssm/servermanager.rem");
            settings = (IMonitoringSettings)Activator.GetObject(typeof(IMonitoringSettings), "ipc://ssm/monitoringsettings.rem");
            license = (ILicenseManager)Activator.GetObject(typeof(ILicenseManager), "ipc://ssm/licensemanager.rem");
            eventMonitor = new LocalEventMonitor();
        }

        /// <summary>Offers to send the error report, then ends the program.</summary>
        private static void ShowError(Exception ex)
        {
            using (var dialog = new ErrorSubmit(ex))
            {
                dialog.ShowDialog();
            }
            Environment.Exit(1);
        }
    }
}
