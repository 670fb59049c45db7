using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Timers;
using System.ComponentModel;

namespace SimpleServerMonitor.Client.Reporters
{
    /// <summary>
    /// A window it used to display event information in the bottom right
    /// corner of the desktop.
    /// </summary>
    internal class PopUp : XtraForm
    {
        // Min width and height of the pop up window.
        private const int MinWidth = 220;
        /// <summary>
        /// Lower bounds for ResizePopup; a short message still gets a 220 by 100 window.
        /// </summary>
        private const int MinHeight = 100;

        // Required designer variable.
        private IContainer components = null;

        // Displays the monitor event information.
        private Label message;
        
        // Displays the image of the application.
        private PictureBox pictureBox1;

        // Timer used toauto hide the window when the specified time has elapsed.
        private System.Timers.Timer timer;

        // True to automatically hide the window after the specified time has
        // elapsed.
        private bool autoClose;

        // True to open the application when the window is clicked.
        private bool openApp;

        // The main application form.
        private Form form;

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			// The timer is not in components, so it is disposed on its own.
			if(disposing && components != null)
				components.Dispose();
			if(disposing)
				timer.Dispose();

			base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(
                    typeof(PopUp));
            this.message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).
                BeginInit();
            this.SuspendLayout();

            // 
            // message
            // 
            this.message.AutoSize = true;
            this.message.Location = new System.Drawing.Point(50, 9);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(49, 13);
            this.message.TabIndex = 1;
            this.message.Text = "message";
            this.message.Click += new System.EventHandler(this.PopUp_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = 
                (System.Drawing.Image)resources.
                GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = 
                System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // PopUp
            // 
            this.ClientSize = new System.Drawing.Size(353, 158);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.message);
            this.DoubleBuffered = true;
            this.FormBorderStyle = 
                System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = 
                System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Simple Server Monitor Alert";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.PopUp_Click);
            this.FormClosing += 
                new System.Windows.Forms.FormClosingEventHandler(
                    this.PopUp_FormClosing);

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).
                EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">The main application form.</param>
        /// <param name="autoClose">True to autmatically close the form after
        /// the specified timeout has elapsed.</param>
        /// <param name="timeout">The time in seconds before the pop up window
        /// automatically closes.</param>
        /// <param name="openApp">True to open the application if the window
        /// is clicked; otherwise false.</param>
        public PopUp(Form form, bool autoClose, int timeout, bool openApp)
        {
            // Required for Designer support
			InitializeComponent();

            // The main form is stored so a click can bring the application to the front.
            this.form = form;
            this.autoClose = autoClose;
            this.openApp = openApp;

            // Configure the window hide timer.
            this.timer = new System.Timers.Timer(timeout * 1000);
            // AutoReset false fires one hide per Display; each Display restarts the countdown.
            this.timer.AutoReset = false;
            this.timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        /// <summary>
        /// Timer event handler. Automatically hides the pop up window when the
        /// specified number of seconds have elapsed.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so Hide must be
            // marshalled to the window's thread.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Hide));
                return;
            }
            this.Hide();
        }

        /// <summary>
        /// Displays the window.
        /// </summary>
        public void Display()
        {
            // Invoke blocks the caller until the window is shown on its own thread.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Display));
                return;
            }

            // Show the window.
            this.Show();

            // If the window autocloses then start the timer; a running countdown starts again.
            if (this.autoClose)
            {
                this.timer.Stop();
                this.timer.Start();
            }
        }

        /// <summary>
        /// Gets or sets the message displayed in the window.
        /// </summary>
        public string Message
        {
            get
            {
                return message.Text;
            }
            set
            {
                SetMessage(value);
            }
        }

        /// <summary>
        /// Delegate used to set the display message (thread safe).
        /// </summary>
        /// <param name="message">The message to display</param>
        private delegate void SetMessageDelegate(string message);

        /// <summary>
        /// Function used to set the message (thread safe). 
        /// </summary>
        /// <param name="message">The message to display.</param>
        private void SetMessage(string msg)
        {
            // The label can be changed only on the thread that created it.
            if (InvokeRequired)
            {
                // Invoke the main form thread.
                this.Invoke(new SetMessageDelegate(this.SetMessage),
                    new object[]{msg});
                return;
            }

            // Layout is held until the window has been resized and moved, so it appears once in
            // its final place.
            this.SuspendLayout();

            message.Text = msg;
            ResizePopup();

            this.ResumeLayout();
        }

        /// <summary>
        /// Helper function to resize the pop up window.
        /// </summary>
        private void ResizePopup()
        {
            // 70 leaves room for the 32 pixel image at the left plus margins; for example, a 300
            // pixel message gives a 370 pixel window.
            if (message.Width + 70 > MinWidth)
                Width = message.Width + 70;
            else
                Width = MinWidth;

            // A 120 pixel tall message gives a 170 pixel window; anything under 50 stays at
            // MinHeight.
            if (message.Height + 50 > MinHeight)
                Height = message.Height + 50;
            else
                Height = MinHeight;

            // Anchored to the working area's bottom-right, so the window sits above the taskbar.
            Location = new Point(SystemInformation.WorkingArea.Right - Width,
                SystemInformation.WorkingArea.Bottom - Height);
        }

        /// <summary>
        /// Delegate used by this control for thread safe click events.
        /// </summary>
        private delegate void ClickDelegate(object sender, EventArgs e);

        /// <summary>
        /// Event handler that fires when user clicks on the pup up window.
        /// </summary>
        private void PopUp_Click(object sender, EventArgs e)
        {
            // This checks the main form's thread but invokes through the popup.
            if (this.form.InvokeRequired)
            {
                // Invoke the form thread
                ClickDelegate invoke = new ClickDelegate(PopUp_Click);
                // Invoke blocks the calling thread until the click has been handled.
                this.Invoke(invoke, new object[]{sender, e});
                return;
            }

            // Open the app if configured.
            if (openApp)
            {
                // The main form may have been hidden, so it is made visible before being
                // activated.
                this.form.Visible = true;
                this.form.Activate();
            }

            // Hide the window.
            this.Hide();
        }

        /// <summary>
        /// Closing event handler.
        /// </summary>
        private void PopUp_FormClosing(object sender, 
            FormClosingEventArgs e)
        {
            // An application exit or a shutdown closes the window; only a user's close hides it.
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            // Cancel the event
            e.Cancel = true;

            // Hide the window.
            PopUp_Click(sender, EventArgs.Empty);
        }
    }
}
