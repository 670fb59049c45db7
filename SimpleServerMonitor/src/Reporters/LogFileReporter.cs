/*
 * Appends monitor events as comma-separated rows to one file per day in a configured directory,
 * named from a fixed prefix and the MMddyyyy date. The constructor subscribes to the log-file
 * settings, and each settings change either reopens the writer in the new directory or closes it.
 * DoReport builds a row, lets CheckDate switch files once the day changes, then writes and
 * flushes. CreateFile, the settings handler, DoReport and Dispose all take the same lock before
 * touching the writer. The lock is re-entrant, so CreateFile can lock again when it is called from
 * a method that already holds it.
 */
using System;
using System.IO;

using SimpleServerMonitor;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Reporters
{
    /// <summary>
    /// Writes notification messages to a log file
    /// </summary>
    public sealed class LogFileReporter : Reporter
    {
        /// <summary>
        /// Time the current file was opened; CheckDate compares it with now to detect a new day.
        /// </summary>
        private DateTime currentDay;
        private readonly object lockObject = new object();
        private readonly string prefix = "simpleservermonitor";
        private string directory;
        /// <summary>
        /// Null while the reporter is disabled or disposed, and DoReport then drops events.
        /// </summary>
        private StreamWriter log;

        public LogFileReporter(string directory, bool enabled)
        {
            this.directory = directory;

            // Subscribes to the shared settings instance even when disabled, so enabling it later
            // opens a file.
            MonitoringSettings.Instance.LogFile.SettingsChanged += LogSettings_SettingsChanged;

            this.ReporterEnabled = enabled;
            if (this.ReporterEnabled)
            {
                CreateFile();
            }
        }

        public LogFileReporter(string directory)
            : this(directory, false)
        {

        }

        void LogSettings_SettingsChanged(object sender, EventArgs args)
        {
            this.ReporterEnabled = MonitoringSettings.Instance.LogFile.Enabled;
            this.directory = MonitoringSettings.Instance.LogFile.Directory;

            lock (this.lockObject)
            {
                if (this.ReporterEnabled)
                {
                    CreateFile();
                }
                else
                {
                    if (this.log != null)
                    {
                        this.log.Flush();
                        this.log.Close();
                        this.log = null;
                    }
                }
            }
        }

        private void CreateFile()
        {
            lock (this.lockObject)
            {
                if (this.log != null)
                {
                    this.log.Flush();
                    this.log.Close();
                    this.log = null;
                }
                // Creates the directory first so that the StreamWriter below does not fail on a
                // new or changed path.
                if (!Directory.Exists(this.directory))
                {
                    Directory.CreateDirectory(this.directory);
                }
                string datestring = DateTime.Now.ToString("MMddyyyy");
                string file = this.directory + "\\" + this.prefix + "_" + datestring + ".csv";
                // Checked before the writer creates the file: a file already opened that day keeps
                // its rows, since the writer appends, and gets no second header.
                bool existingFile = File.Exists(file);

                this.log = new StreamWriter(file, true);
                if (!existingFile)
                {
                    this.log.WriteLine("Hostname, Friendly Name, Location, Monitor, Time, Type, Message");
                }

                this.currentDay = DateTime.Now;
            }
        }

        protected override void DoReport(MonitorEventArgs e)
        {
            string logentry;
            lock (this.lockObject)
            {

                // Success and Recovery events log the Response, while all other types log the
                // Message.
                if (e.MessageType == MonitorMessageType.Success || e.MessageType == MonitorMessageType.Recovery)
                {
                    // The "g" format writes the culture's short date and time, and for the enum it
                    // writes the member name.
                    logentry = e.Hostname + "," + e.FriendlyName + "," + e.Location + "," + e.DisplayText + "," + DateTime.Now.ToString("g") + "," + e.MessageType.ToString("g") + "," + e.Response;
                }
                else
                {
                    logentry = e.Hostname + "," + e.FriendlyName + "," + e.Location + "," + e.DisplayText + "," + DateTime.Now.ToString("g") + "," + e.MessageType.ToString("g") + "," + e.Message;
                }
                try
                {
                    if (this.log != null)
                    {
                        // Runs inside the lock, so a day rollover cannot interleave with another
                        // thread's write.
                        CheckDate();

                        this.log.WriteLine(logentry);
                        // Flushing after each row puts every event on disk at once.
                        this.log.Flush();
                    }
                }
                catch (Exception ex)
                {
                    // Write failures are reported here instead of being thrown to the caller.
                    ErrorNotifier.NotifyError(this, "writing to the log file.", ex.Message, ex.StackTrace);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // A disposed reporter no longer follows the settings, so it opens no file.
                    MonitoringSettings.Instance.LogFile.SettingsChanged -= LogSettings_SettingsChanged;
                    lock (this.lockObject)
                    {
                        if (this.log != null)
                        {
                            this.log.Close();
                            this.log = null;
                        }
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void CheckDate()
        {
            // Normally the day-of-month changes at midnight; the span test also catches a gap of
            // more than a day that lands on the same day-of-month, such as the 5th of one month
            // and the 5th of the next.
            if (DateTime.Now.Subtract(this.currentDay).Days > 1 || DateTime.Now.Day != this.currentDay.Day)
            {
                if (this.log != null)
                {
                    // CreateFile closes this day's file and opens the new day's, with its header.
                    CreateFile();
                }
            }
        }
    }
}
