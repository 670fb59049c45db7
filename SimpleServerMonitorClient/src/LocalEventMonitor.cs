using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// Class that monitors the local database for event notifications.
    /// </summary>
    internal class LocalEventMonitor : IDisposable
    {
        // In-memory event queue
        private Queue<MonitorEventArgs> queue = new Queue<MonitorEventArgs>();

        // Timer for periodic polling to be sure we don't miss any events.
        private System.Timers.Timer enqueueTimer = new System.Timers.Timer();

        // Keep track of the last event we processed.
        private long lastEvent;

        // State indicating whether events should be monitored.
        private bool running = true;

        // Thread processing events
        private Thread processingThread;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LocalEventMonitor()
        {
            // Get the last event from the database so that we
            // don't process all events in the Events table
            lastEvent = Program.manager.GetLastEventId();

            // Configure the timer to poll for events.
            enqueueTimer.Interval = 5 * 1000;
            // Elapsed runs on a thread-pool thread, so enqueue_Elapsed can run alongside Process;
            // the queue is locked wherever either touches it.
            enqueueTimer.Elapsed += new ElapsedEventHandler(enqueue_Elapsed);
            enqueueTimer.Enabled = true;
            // With AutoReset true the handler fires every 5 seconds until the timer is disabled in
            // Dispose, not only once.
            enqueueTimer.AutoReset = true;

            // Configure the thread to process event notifications.
            processingThread = new Thread(Process);
            // A background thread does not keep the process alive, so the application can exit
            // while this loop is still sleeping.
            processingThread.IsBackground = true;
            processingThread.Priority = ThreadPriority.BelowNormal;

            // Start processing thread.
            processingThread.Start();
        }

        /// <summary>
        /// Polls for event every n seconds (as defined by the timer interval). A poll that runs
        /// longer than the interval holds up the next one, so both never read the same lastEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void enqueue_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stop only clears the flag; the timer keeps firing, so this check is what keeps
            // polling from refilling the queue while stopped.
            if (this.running)
            {
                // Retrieve all events starting with the last event that we
                // have processed.
                IList<MonitorEventArgs> events = Program.manager.GetEvents(lastEvent + 1);

                // Enqueue the events.
                foreach (MonitorEventArgs eventArgs in events)
                {
                    // Contains relies on MonitorEventArgs equality; without an Equals override it
                    // only matches the same instance, so a freshly loaded copy of an event is not
                    // caught here.
                    lock (this.queue)
                    {
                        if (!this.queue.Contains(eventArgs))
                            this.queue.Enqueue(eventArgs);
                    }

                    // lastEvent advances per event, so the next poll asks for Id lastEvent + 1;
                    // for example, after events 41 to 43 the next call requests 44 onward.
                    this.lastEvent = eventArgs.Id;

                    // Events already enqueued before a stop stay in the queue until the next Stop
                    // or Process run.
                    if (!this.running)
                        break;
                }
            }
        }

        /// <summary>
        /// This is the processing thread that processes action notifications.
        /// </summary>
        private void Process()
        {
            // The loop ends only by returning once running is false or Start has replaced this
            // thread; a stopped thread exits at its next check, which can be up to 5 seconds later.
            while (true)
            {
                if (running && processingThread == Thread.CurrentThread)
                {
                    // Loop until all notifications are processed.
                    while (queue.Count > 0)
                    {
                        // Dequeue the next event.
                        MonitorEventArgs e;
                        lock (queue)
                        {
                            if (queue.Count == 0)
                                break;
                            e = queue.Dequeue();
                        }

                        // Message types other than the six listed are dequeued and dropped without
                        // notifying anyone.
                        switch (e.MessageType)
                        {
                            case MonitorMessageType.Activate:
                                // Handlers run on this background thread, so subscribers that
                                // touch controls must marshal to their own thread.
                                ReportActivate(e);
                                break;

                            case MonitorMessageType.Deactivate:
                                ReportDeactivate(e);
                                break;

                            case MonitorMessageType.Failure:
                                ReportFailure(e);
                                break;

                            case MonitorMessageType.Recovery:
                                ReportRecovery(e);
                                break;

                            case MonitorMessageType.Reset:
                                ReportReset(e);
                                break;

                            case MonitorMessageType.Success:
                                ReportSuccess(e);
                                break;
                        }

                        // Checked after each event so Stop takes effect without draining the
                        // remaining queue.
                        if (!running || processingThread != Thread.CurrentThread)
                            return;
                    }
                }
                else
                    return;

                // Sleep for 5 seconds if there are no events to process.
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Sets the Id of the last event that was processed by launching this
        /// instance of the application.
        /// </summary>
        /// <param name="id"></param>
        public void SetLastEvent(long id)
        {
            // Only the next poll is affected; events already queued are still delivered.
            this.lastEvent = id;
        }

        /// <summary>
        /// Stops processing of event notifications.
        /// </summary>
        public void Stop()
        {
            // Clearing before clearing the flag means the processing thread may still be
            // mid-dispatch of one dequeued event.
            lock (this.queue)
                this.queue.Clear();
            this.running = false;
            // The old thread is not joined; it exits on its own once it sees running is false or
            // that Start has replaced it.
            this.processingThread = null;
        }

        /// <summary>
        /// Restatrs monitoring of event notifications.
        /// </summary>
        public void Start()
        {
            // If Start runs before the previous thread has seen running false, that thread sees at
            // its next check that it is no longer the processing thread, and ends.
            this.running = true;

            // Configure the thread to process event notifications.
            this.processingThread = new Thread(this.Process);
            this.processingThread.IsBackground = true;
            this.processingThread.Priority = ThreadPriority.BelowNormal;
            
            // Start processing thread.
            this.processingThread.Start();
        }

        /*
         * The following members are strongly typed event handlers so that the
         * class can notify subscribes about particular events.
         */
        #region Events

        /// <summary>
        /// Sent when a monitor is enabled.
        /// </summary>
        public event MonitorEventHandler Activate;

        /// <summary>
        /// Sent when a monitor is disabled.
        /// </summary>
        public event MonitorEventHandler Deactivate;

        /// <summary>
        /// Sent when a monitor reports successful service monitoring
        /// </summary>
        public event MonitorEventHandler Success;

        /// <summary>
        /// Sent when a monitor service recovers.
        /// </summary>
        public event MonitorEventHandler Recovery;

        /// <summary>
        /// Sent when a monitor service reports failure.
        /// </summary>
        public event MonitorEventHandler Failure;

        /// <summary>
        /// Sent when a monitor is reset.
        /// </summary>
        public event MonitorEventHandler Reset;

        #endregion

        /*
         * Helper methods to invoke subscribing event handlers if any.
         */
        #region Reporting Events

        /// <summary>
        /// Reports monitor activate event.
        /// </summary>
        private void ReportActivate(MonitorEventArgs e)
        {
            // Checking and then raising the event reads the field twice; a handler removed between
            // the two reads on another thread leaves it null.
            if (this.Activate != null)
                Activate(e);
        }

        /// <summary>
        /// Reports monitor deactivate event.
        /// </summary>
        private void ReportDeactivate(MonitorEventArgs e)
        {
            if (this.Deactivate != null)
                Deactivate(e);
        }

        /// <summary>
        /// Reports monitor success event.
        /// </summary>
        private void ReportSuccess(MonitorEventArgs e)
        {
            if (this.Success != null)
                Success(e);
        }

        /// <summary>
        /// Reports monitor recovery event.
        /// </summary>
        private void ReportRecovery(MonitorEventArgs e)
        {
            if (this.Recovery != null)
                Recovery(e);
        }

        /// <summary>
        /// Reports monitor failure event.
        /// </summary>
        private void ReportFailure(MonitorEventArgs e)
        {
            if (this.Failure != null)
                Failure(e);
        }

        /// <summary>
        /// Reports monitor reset event.
        /// </summary>
        private void ReportReset(MonitorEventArgs e)
        {
            if (this.Reset != null)
                Reset(e);
        }

        #endregion

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        public void Dispose()
        {
            // Only the timer is released here; the processing thread is not stopped by Dispose.
            if (this.enqueueTimer != null)
            {
                // Stop the time from polling for events.
                this.enqueueTimer.Enabled = false;

                // Dispose of the timer.
                this.enqueueTimer.Dispose();

                // Remove reference to timer.
                this.enqueueTimer = null;
            }
        }
    }
}
