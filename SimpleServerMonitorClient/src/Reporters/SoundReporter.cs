using System;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor.Client.Reporters
{
    /// <summary>
    /// A simple reporter that plays a sound file.
    /// </summary>
    sealed class SoundReporter : Reporter
    {
        string file;
        
        System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        public SoundReporter(string soundFile)
        {
            this.file = soundFile;
            player.SoundLocation = this.file;            
        }

        /// <summary>
        /// Plays the sound file, or disables this reporter if no file is set.
        /// </summary>
        /// <param name="e">Not used.</param>
        protected override void DoReport(MonitorEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.file))
                {
                    // With no file there is nothing to play, so the reporter turns itself off
                    // instead of failing on every event.
                    base.ReporterEnabled = false;
                }
                else
                {
                    // Play starts the sound without waiting for it to end.
                    this.player.Play();
                }             
            }
            catch (System.Exception exception)
            {
                // Inform the user of the failure to play the sound file.
                ErrorNotifier.NotifyError(this, "playing sound file.", exception.Message, exception.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (player != null))
                {
                    this.player.Dispose();                    
                }
            }
            finally
            {
                // The base is disposed even if disposing the player throws.
                base.Dispose(disposing);
            }
        }
    }
}
