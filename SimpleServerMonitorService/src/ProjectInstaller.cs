/*
 * Installs the "Simple Server Monitor" Windows service to run as LocalSystem with automatic start,
 * along with an "SSM" event log that uses the source "SSM Service". The constructor first builds
 * the service installers. It then deletes any existing SSM source and log, so the event log
 * installer registers both fresh. Install runs every installer it holds, then starts the service
 * and sets the SSM log's size and overflow policy.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace SimpleServerMonitor.Service
{
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		private EventLogInstaller eventLogInstaller;
		private System.ComponentModel.Container components = null;
		private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;
		
		public ProjectInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();

			// The source is removed before its log, so the log is no longer referenced by the
			// source when it is deleted.
			if (EventLog.SourceExists("SSM Service"))
			{
				EventLog.DeleteEventSource("SSM Service");
			}
			if (EventLog.Exists("SSM"))
			{
				EventLog.Delete("SSM");
			}
			this.eventLogInstaller = new EventLogInstaller();
			this.eventLogInstaller.Source = "SSM Service";
			this.eventLogInstaller.Log = "SSM";
			this.Installers.Add(eventLogInstaller);
		}

        public override void Install(IDictionary mySavedState)
        {
            // This must run first: it registers the service, and the controller below looks it up
            // by the same ServiceName set in InitializeComponent.
            base.Install(mySavedState);
            
            using (ServiceController sc = new ServiceController("Simple Server Monitor"))
            {
                sc.Start();
            }
            
            EventLog [] logs = EventLog.GetEventLogs();
            foreach (EventLog log in logs)
            {
                if (log.Log.Equals("SSM"))
                {
                    // The log is capped at 2048 KB, or 2 MB. With OverwriteAsNeeded, old entries
                    // are overwritten when the log is full, and the retention-days argument is
                    // used only by OverwriteOlder.
                    log.MaximumKilobytes = 2048;
                    log.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 1);
                }
                // Every log returned by GetEventLogs is disposed, not just the SSM one.
                log.Dispose();
            }

        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
			// 
			// serviceProcessInstaller
			// 
			this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller.Password = null;
			this.serviceProcessInstaller.Username = null;
			// 
			// serviceInstaller
			// 
			this.serviceInstaller.ServiceName = "Simple Server Monitor";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
				this.serviceProcessInstaller,
				this.serviceInstaller});
		}
		#endregion
	}
}
