/*
 * Hosts the monitor as a Windows service. OnStart checks the license, then loads the configured
 * server file, or creates a default one. It starts or stops the monitor pool depending on the
 * license, and publishes ServerManager, MonitoringSettings and the license manager over an IPC
 * remoting channel. OnStop halts monitoring, unregisters reporters, saves the servers and stores
 * the current config path in ServiceSettings for the next start. Both handlers trace failures and
 * send an ErrorReport; only OnStart rethrows.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;

using SimpleServerMonitor.Service.Properties;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Service
{
	class Service : System.ServiceProcess.ServiceBase
	{
		
		/// <summary>
		/// One instance is both validated in CheckLicense and published remotely as
		/// licensemanager.rem, so remote clients see the same object. If the resource strings are
		/// not numeric, the parses throw and the service cannot be constructed.
		/// </summary>
		private readonly LicenseManager license = new LicenseManager(Resources.RegistryKey, int.Parse(Resources.SubKey), uint.Parse(Resources.KeySeed));
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Service()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Service
			// 
			this.ServiceName = "Simple Server Monitor";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
		}

		/// <summary>
		/// Handles start of service.
		/// </summary>
		protected override void OnStart(string[] args)
		{
		    // An expired license does not abort startup: the configuration is still loaded and
		    // remoting is still published, but the monitor pool is stopped further down.
		    LicenseStatus status = this.CheckLicense();
		    if (status == LicenseStatus.Expired)
		    {
		        // Log the error
		        EventLog.WriteEntry(Resources.EventSource, "Trial License is expired.", EventLogEntryType.Error);
		    }
		    try
			{
			    string configFile = ServiceSettings.ConfigFile; 
				// When no path is stored, an empty default configuration is saved under
				// CommonApplicationData\Simple Server Monitor\default.ssmn, and that path becomes
				// the stored setting.
				if (configFile == null || configFile == "")
				{
					configFile =  Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Simple Server Monitor\default.ssmn";
					ServiceSettings.ConfigFile = configFile;
					ServerManager.Instance.ConfigFile = configFile;
					ServerManager.Instance.Save();
					ReporterManager.Instance.RegisterReporters();
				}
				else
				{
					try
					{
						// If loading throws, the default-path file, not configFile, is moved to
						// default.ssmn.bak. A fresh default is then saved and becomes the
						// configured file.
						ServerManager.Instance.LoadServers(configFile);
					}
					catch (Exception exc)
					{
						Trace.WriteLine(exc.Message + "\n" + exc.StackTrace);
						string sourceFile =  Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Simple Server Monitor\default.ssmn";
						if (File.Exists(sourceFile))
						{
							string destFile = sourceFile + ".bak";
							// File.Move throws if the destination exists, so an older backup is
							// deleted first.
							if (File.Exists(destFile))
							{
								File.Delete(destFile);
							}
							File.Move(sourceFile, destFile);
						}
						ServiceSettings.ConfigFile = sourceFile;
						ServerManager.Instance.ConfigFile = sourceFile;
						ServerManager.Instance.Save();
						ReporterManager.Instance.RegisterReporters();
					}
				}

				if (status != LicenseStatus.Expired)
				{
					MonitorPool.Start();
				}
				else
				{
					MonitorPool.Stop();
				}
			    SecurityIdentifier everyoneSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, 1);
                dacl.AddAccess(AccessControlType.Allow, everyoneSid, -1, InheritanceFlags.None, PropagationFlags.None);
                CommonSecurityDescriptor security = new CommonSecurityDescriptor(false, false, ControlFlags.GroupDefaulted | ControlFlags.OwnerDefaulted | ControlFlags.DiscretionaryAclPresent, null, null, null, dacl);
			    IDictionary properties = new Hashtable();
				properties["portName"] = "ssm";
				var serverProv = new BinaryServerFormatterSinkProvider();
				// Low restricts which types the binary formatter will deserialize from incoming
				// calls.
				serverProv.TypeFilterLevel = TypeFilterLevel.Low;
				var channel = new IpcServerChannel(properties, serverProv);
				ChannelServices.RegisterChannel(channel, false);
				// Marshal publishes the existing singleton instances, so remote changes act on the
				// same objects the service uses.
				RemotingServices.Marshal(ServerManager.Instance, "servermanager.rem");
				RemotingServices.Marshal(MonitoringSettings.Instance, "monitoringsettings.rem");
				RemotingServices.Marshal(license, "licensemanager.rem");
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.Message + "\n" + exc.StackTrace);
				try 
				{
					ErrorReport er = new ErrorReport(null, null, exc);
					er.Send();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.Message + "\n" + ex.StackTrace);
				}
				// Rethrowing makes the start fail in the service control manager instead of
				// leaving a half-started service running.
				throw;
			}
		}

		/// <summary>
		/// Handles stop of service.
		/// </summary>
		protected override void OnStop()
		{
			try
			{
				// Monitoring stops before the save. The config path is then read back from
				// ServerManager because remote clients may have changed it.
				MonitorPool.Stop();
				ReporterManager.Instance.UnregisterReporters();
				ServerManager.Instance.Save();
				ServiceSettings.ConfigFile = ServerManager.Instance.ConfigFile;
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.Message + "\n" + exc.StackTrace);
				try 
				{
					ErrorReport er = new ErrorReport(null, null, exc);
					er.Send();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.Message + "\n" + ex.StackTrace);
				}
			}
		}

        /// <summary>
        /// Returns license status.
        /// </summary>
        private LicenseStatus CheckLicense()
        {
            // check if this is new version
            string prevVersion = ServiceSettings.Version;
            // When the stored version differs from Resources.Version, FirstTime is reset to the
            // current UTC time. That time is what gets passed to ValidateLicense along with the
            // license code.
            if (!prevVersion.Equals(Resources.Version))
            {
                ServiceSettings.Version = Resources.Version;
                ServiceSettings.FirstTime = DateTime.UtcNow;
            }

            return this.license.ValidateLicense(ServiceSettings.LicenseCode, ServiceSettings.FirstTime);
        }
	}
}
