/*
 * Shows a fixed-size dialog about an exception and asks the user for optional comments and an
 * e-mail address. The constructor builds the controls and stores the exception. Send packs both
 * text fields and the exception into an ErrorReport and sends it. Don't Send or Escape only closes
 * the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SimpleServerMonitor.Client.Properties;

namespace SimpleServerMonitor.Client.Dialogs
{
    /// <summary>
    /// A form for submitting error report.
    /// </summary>
    internal class ErrorSubmit : XtraForm
    {
        private IContainer components;
        private Panel topPanel;
        private PictureBox pictureBox1;
        private Label ssmLabel;
        private Label label1;
        private MemoEdit comments;
        private Label label2;
        private TextEdit email;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private SimpleButton sendButton;
        private SimpleButton dontSendButton;
        private Label emailLabel;
        /// <summary>
        /// Set once by the constructor and passed unchanged into the ErrorReport built on Send.
        /// </summary>
        private Exception exception;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorSubmit));
            this.topPanel = new Panel();
            this.ssmLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.comments = new DevExpress.XtraEditors.MemoEdit();
            this.email = new DevExpress.XtraEditors.TextEdit();
            this.sendButton = new DevExpress.XtraEditors.SimpleButton();
            this.dontSendButton = new DevExpress.XtraEditors.SimpleButton();
            this.emailLabel = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.email.Properties)).BeginInit();
            this.SuspendLayout();
            
            this.topPanel.BackColor = Color.White;
            this.topPanel.Controls.Add(this.ssmLabel);
            this.topPanel.Controls.Add(this.pictureBox1);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new Size(392, 42);
            this.topPanel.TabIndex = 0;
            
            this.ssmLabel.AutoSize = true;
            this.ssmLabel.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ssmLabel.Location = new Point(50, 12);
            this.ssmLabel.Name = "ssmLabel";
            this.ssmLabel.Size = new Size(226, 18);
            this.ssmLabel.TabIndex = 1;
            this.ssmLabel.Text = "Simple Server Monitor Problem";
            
            this.pictureBox1.Image = Resources.symbol_small;
            this.pictureBox1.Location = new Point(12, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(359, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Simple Server Monitor has encountered a problem and will now close.  We";
            
            this.comments.Location = new Point(12, 183);
            this.comments.Name = "comments";
            this.comments.Size = new Size(367, 96);
            this.comments.TabIndex = 2;

            this.email.Location = new Point(13, 306);
            this.email.Name = "email";
            this.email.Size = new Size(241, 20);
            this.email.TabIndex = 3;
                        
            this.sendButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.sendButton.Location = new Point(224, 330);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new Size(75, 23);
            this.sendButton.TabIndex = 4;
            this.sendButton.Text = "Send";
            this.sendButton.Click += new EventHandler(this.sendButton_Click);
            
            this.dontSendButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.dontSendButton.DialogResult = DialogResult.Cancel;
            this.dontSendButton.Location = new Point(305, 330);
            this.dontSendButton.Name = "dontSendButton";
            this.dontSendButton.Size = new Size(75, 23);
            this.dontSendButton.TabIndex = 5;
            this.dontSendButton.Text = "Don\'t Send";
            this.dontSendButton.Click += new EventHandler(this.dontSendButton_Click);
            
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new Point(12, 290);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new Size(129, 13);
            this.emailLabel.TabIndex = 6;
            this.emailLabel.Text = "E-mail address (optional):";
            
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 167);
            this.label2.Name = "label2";
            this.label2.Size = new Size(298, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "What were you doing when the problem occurred? (optional)";
            
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 67);
            this.label3.Name = "label3";
            this.label3.Size = new Size(187, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "are very sorry for the inconvenience.";
            
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(9, 92);
            this.label4.Name = "label4";
            this.label4.Size = new Size(223, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Please tell us about this problem.";

            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 111);
            this.label5.Name = "label5";
            this.label5.Size = new Size(365, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "We have created an error report that will help us correct the problem.  We";

            this.label6.AutoSize = true;
            this.label6.Location = new Point(10, 125);
            this.label6.Name = "label6";
            this.label6.Size = new Size(361, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "will treat this report as confidential and anonymous.  No personal data will";

            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 139);
            this.label7.Name = "label7";
            this.label7.Size = new Size(232, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "be transmitted other than what you provide us";
            
            this.AcceptButton = this.sendButton;
            this.CancelButton = this.dontSendButton;
            this.ClientSize = new Size(392, 365);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(emailLabel);
            this.Controls.Add(dontSendButton);
            this.Controls.Add(sendButton);
            this.Controls.Add(email);
            this.Controls.Add(comments);
            this.Controls.Add(label1);
            this.Controls.Add(topPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorSubmit";
            this.Text = "Simple Server Monitor";
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.email.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public ErrorSubmit(Exception e)
        {
            InitializeComponent();
            this.exception = e;
        }

        private void sendButton_Click(object sender, EventArgs e)
        {       
            ErrorReport er = new ErrorReport(this.email.Text, this.comments.Text, exception);
            try
            {
                er.Send();
            }
            catch (Exception error)
            {
                // Any exception from Send is caught and shown here, so the form still reaches
                // Close below instead of staying open.
                XtraMessageBox.Show("Error sending error report. Error:\r\n" + error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs whether or not the send succeeded, so the dialog closes after a single attempt.
            this.Close();
        }

        private void dontSendButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
