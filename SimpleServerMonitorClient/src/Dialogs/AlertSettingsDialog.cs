/*
 * Edits alert settings: e-mail alert values live in the IMonitoringSettings passed in, while
 * pop-up, sound and launch values live in Properties.Settings.Default. The constructor copies
 * stored values into the controls, and each enabling check box's CheckedChanged handler turns its
 * dependent controls on or off and refreshes error markers. Check methods write ErrorText on the
 * editors, Validate methods run a check and report whether the relevant ErrorText is empty, and
 * the OK button saves everything only when every enabled alert validates. Test buttons send a
 * sample e-mail through Program.manager or start the configured program, and the help keyword
 * follows the selected tab.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Media;
using System.Windows.Forms;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Dialogs
{
	/// <summary>
	/// Represents a dialog box that displays alert settings.
	/// </summary>
	internal sealed partial class AlertSettingsDialog : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Holds the e-mail settings object; the constructor reads from it and only okButton_Click
		/// writes back to it.
		/// </summary>
		private IMonitoringSettings settings;

		/// <summary>
		/// Static, so both file dialogs are built once for the type and shared by every instance of
		/// this dialog.
		/// </summary>
		private static OpenFileDialog openSoundDialog = InitializeSoundDialog();
		private static OpenFileDialog openCommandDialog = InitializeCommandDialog();

		/// <summary>
		/// Initializes a new instance of the <see cref="AlertSettingsDialog"/> class.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="help">The help provider to use.</param>
		public AlertSettingsDialog(IMonitoringSettings settings, HelpProvider help)
		{
			// help is checked before settings, so when both are null the exception names help.
			if (help == null)
			{
				throw new ArgumentNullException("help");
			}
			else if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// Controls must exist before they are filled. Setting Checked below raises
			// CheckedChanged only when the value changes from the unchecked default, so each
			// enabling box is set after its own fields; its handler then enables controls and sets
			// error markers against the loaded values.
			this.InitializeComponent();

			this.settings = settings;
			this.help = help;

			this.emailTo.Text = settings.Email.EmailTo;
			this.emailFrom.Text = settings.Email.EmailFrom;
			this.smtpServer.Text = settings.Email.Hostname;
			this.smtpAuth.Checked = settings.Email.Authenticate;
			this.username.Text = settings.Email.Username;
			this.password.Text = settings.Email.Password;
			// The SSL box's handler sets the default port, so the stored port comes after it.
			this.useSsl.Checked = settings.Email.Secure;
			this.smtpPort.Text = settings.Email.Port.ToString(CultureInfo.InvariantCulture);
			this.enableEmailAlert.Checked = settings.Email.Enabled;

			this.enablePopupAlert.Checked = Properties.Settings.Default.PopUp_Enabled;
			this.enableTimeout.Checked = Properties.Settings.Default.PopUp_AutoClose;
			// The spin editor limits this value to the range 5 to 999.
			this.timeout.Text = Properties.Settings.Default.PopUp_Timeout.ToString();
			this.openApp.Checked = Properties.Settings.Default.PopUp_OpenApp;

			this.soundFile.Text = Properties.Settings.Default.Sound_File;
			this.enableSoundAlert.Checked = Properties.Settings.Default.Sound_Enabled;

			this.command.Text = Properties.Settings.Default.Launch_Command;
			this.options.Text = Properties.Settings.Default.Launch_Options;
			this.useShell.Checked = Properties.Settings.Default.Launch_UseShell;
			this.enableLaunchAlert.Checked = Properties.Settings.Default.Launch_Enabled;

			// Turns on F1 help for the form, starting on the e-mail topic;
			// tabs_SelectedPageChanged swaps the keyword as the user changes tabs.
			this.help.SetShowHelp(this, true);
			this.help.SetHelpNavigator(this, HelpNavigator.Topic);
			this.help.SetHelpKeyword(this, "EMail_Alerts.html");
		}

		/// <summary>
		/// Builds the WAV picker. It starts in the Windows media folder when the windir variable is
		/// set and that folder exists, otherwise in the user's Personal folder.
		/// </summary>
		private static OpenFileDialog InitializeSoundDialog()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			// Set the dialog up to find WAV files.
			dialog.DefaultExt = "wav";
			dialog.Filter = "wav files|*.wav" +
			                "|All files|*.*";

			// By default try to use the system sound directory.
			string directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string windowsDir = System.Environment.GetEnvironmentVariable("windir");

			// The 'Media' directory will normally support .wav files.
			if (windowsDir != null)
			{
				// For example, a windir of C:\Windows gives C:\Windows\media.
				directory = windowsDir + @"\media";

				if (!Directory.Exists(directory))
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
			}

			// Set the initial dir.
			dialog.InitialDirectory = directory;

			return dialog;
		}

		/// <summary>
		/// Builds the program picker, filtered to .exe files and opened in the Program Files
		/// folder.
		/// </summary>
		private static OpenFileDialog InitializeCommandDialog()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.DefaultExt = "exe";
			dialog.Filter = "exe files|*.exe" +
			                "|All files|*.*";

			dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

			return dialog;
		}

		/// <summary>
		/// Trims first so that validation and the saved values both see the same text. If any
		/// enabled alert fails, nothing is written and the dialog stays open with its error markers
		/// shown. Fields of disabled alerts are still saved as they stand.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			this.TrimFields();
			
			if (this.ValidateAlerts())
			{
				this.settings.Email.EmailTo = this.emailTo.Text;
				this.settings.Email.EmailFrom = this.emailFrom.Text;
				this.settings.Email.Hostname = this.smtpServer.Text;
				this.settings.Email.Port = Int32.Parse(this.smtpPort.Text);
				this.settings.Email.Authenticate = this.smtpAuth.Checked;
				this.settings.Email.Username = this.username.Text;
				this.settings.Email.Password = this.password.Text;
				this.settings.Email.Secure = this.useSsl.Checked;
				this.settings.Email.Enabled = this.enableEmailAlert.Checked;

				Properties.Settings.Default.PopUp_Enabled = this.enablePopupAlert.Checked;
				Properties.Settings.Default.PopUp_AutoClose = this.enableTimeout.Checked;
				Properties.Settings.Default.PopUp_Timeout = Int32.Parse(this.timeout.Text);
				Properties.Settings.Default.PopUp_OpenApp = this.openApp.Checked;

				Properties.Settings.Default.Sound_Enabled = this.enableSoundAlert.Checked;
				Properties.Settings.Default.Sound_File = this.soundFile.Text;

				Properties.Settings.Default.Launch_Command = this.command.Text;
				Properties.Settings.Default.Launch_Options = this.options.Text;
				Properties.Settings.Default.Launch_UseShell = this.useShell.Checked;
				Properties.Settings.Default.Launch_Enabled = this.enableLaunchAlert.Checked;

				// DialogResult is set before Close so the caller's ShowDialog returns OK.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Every e-mail control follows the enable box, except username and password, which also
		/// need the authentication box checked. CheckEmailSettings then either marks empty fields
		/// or clears all e-mail markers.
		/// </summary>
		private void enableEmailAlert_CheckedChanged(object sender, EventArgs e)
		{
			this.emailTo.Enabled = this.enableEmailAlert.Checked;
			this.emailFrom.Enabled = this.enableEmailAlert.Checked;
			this.smtpServer.Enabled = this.enableEmailAlert.Checked;
			this.smtpPort.Enabled = this.enableEmailAlert.Checked;
			this.testButton.Enabled = this.enableEmailAlert.Checked;
			this.smtpAuth.Enabled = this.enableEmailAlert.Checked;
			this.useSsl.Enabled = this.enableEmailAlert.Checked;
			this.customize.Enabled = this.enableEmailAlert.Checked;
			
			if (this.smtpAuth.Checked && this.enableEmailAlert.Checked)
			{
				this.username.Enabled = true;
				this.password.Enabled = true;
			}
			else
			{
				this.username.Enabled = false;
				this.password.Enabled = false;
			}

			this.CheckEmailSettings();
		}

		/// <summary>
		/// Does nothing while e-mail alerts are off; the username and password then stay disabled
		/// until enableEmailAlert_CheckedChanged turns them on again with this box's state.
		/// </summary>
		private void smtpAuth_CheckedChanged(object sender, EventArgs e)
		{
			if (this.enableEmailAlert.Checked)
			{
				this.username.Enabled = this.smtpAuth.Checked;
				this.password.Enabled = this.smtpAuth.Checked;

				this.CheckSmtpAuthSettings();
			}
		}

		/// <summary>
		/// Runs only after the same checks used on OK pass. The whole form is disabled while
		/// TestSettings is called directly on this thread, so the user cannot edit fields until it
		/// returns. Customize is re-enabled afterwards, which matches its state, since this button
		/// is only usable while e-mail alerts are on.
		/// </summary>
		private void testButton_Click(object sender, EventArgs e)
		{
			this.TrimFields();

			if (this.ValidateSmtp())
			{
				this.customize.Enabled = false;
				this.Enabled = false;

				SmtpSettings settings = new SmtpSettings(
					15,
					60000,
					Int32.Parse(this.smtpPort.Text),
					this.useSsl.Checked,
					2,
					this.smtpAuth.Checked,
					this.username.Text,
					this.password.Text,
					true,
					this.emailTo.Text,
					this.emailFrom.Text);

				QueryResult result = Program.manager.TestSettings(this.smtpServer.Text, settings);

				// Any status other than Success is reported as a failure together with the
				// returned message.
				if (result.Status == QueryStatus.Success)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Test e-mail successfully sent.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Test failed:\r\n" + result.Message, "Test Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				this.Enabled = true;
				this.customize.Enabled = true;
			}
		}

		private void emailTo_Leave(object sender, EventArgs e)
		{
			this.emailTo.Text = this.emailTo.Text.Trim();

			if (String.IsNullOrEmpty(this.emailFrom.Text) && !String.IsNullOrEmpty(this.emailTo.Text))
			{
				string[] addresses = this.emailTo.Text.Split(new char[] { ',' });

				this.emailFrom.Text = addresses[0];
				this.emailFrom.ErrorText = string.Empty;
			}
		}

		/// <summary>
		/// Each Validating handler here cancels on blank or whitespace-only text, and its paired
		/// InvalidValue handler supplies the error text. Because the form's AutoValidate is
		/// EnableAllowFocusChange, a cancel marks the field but still lets focus move.
		/// </summary>
		private void emailTo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.emailTo.Text.Trim()))
			{
				e.Cancel = true;
			}
		}

		private void emailTo_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "At least one e-mail address is required.";
		}

		private void emailFrom_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "An e-mail address is required.";
		}

		private void emailFrom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.emailFrom.Text.Trim()))
			{
				e.Cancel = true;
			}
		}

		private void smtpServer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.smtpServer.Text.Trim()))
			{
				e.Cancel = true;
			}
		}

		private void smtpServer_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "The hostname or IP address of the SMTP server is required.";
		}

		private void smtpPort_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "A valid SMTP port number is required.";
		}

		/// <summary>
		/// Fails on empty, non-numeric or out-of-range text, where 0 to 65535 inclusive is
		/// accepted. For example, "70000" cancels and "25" passes.
		/// </summary>
		private void smtpPort_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.smtpPort.Text.Trim()))
			{
				e.Cancel = true;
			}

			int port;

			if (Int32.TryParse(this.smtpPort.Text, out port))
			{
				if (port < 0 || port > 65535)
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void username_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "A username is required.";
		}

		private void username_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.username.Text.Trim()))
			{
				e.Cancel = true;
			}
		}

		private void password_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = "A password is required.";
		}

		private void password_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(this.password.Text.Trim()))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Reads only ErrorText and does not refresh it, so it depends on CheckSmtpAuthSettings
		/// having run first, which ValidateSmtp ensures through CheckEmailSettings. With
		/// authentication off it always passes.
		/// </summary>
		private bool ValidateSmtpAuth()
		{
			if (this.smtpAuth.Checked)
			{
				if (String.IsNullOrEmpty(this.username.ErrorText) && String.IsNullOrEmpty(this.password.ErrorText))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Refreshes the markers and then requires all four field markers and the authentication
		/// markers to be empty. When e-mail alerts are off, CheckEmailSettings clears every marker,
		/// so this returns true.
		/// </summary>
		private bool ValidateSmtp()
		{
			this.CheckEmailSettings();

			return (String.IsNullOrEmpty(this.smtpServer.ErrorText) &&
			    String.IsNullOrEmpty(this.smtpPort.ErrorText) &&
				String.IsNullOrEmpty(this.emailTo.ErrorText) &&
			    String.IsNullOrEmpty(this.emailFrom.ErrorText) &&
			    this.ValidateSmtpAuth());
		}

		/// <summary>
		/// Refreshes the sound file marker; an empty marker means the file is acceptable or sound
		/// alerts are off.
		/// </summary>
		private bool ValidateSound()
		{
			this.CheckSoundFile();

			if (String.IsNullOrEmpty(this.soundFile.ErrorText))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks only the enabled alerts, in the order e-mail, sound, launch, and stops at the
		/// first failure. Pop-up settings have no check here because the spin editor bounds the
		/// timeout.
		/// </summary>
		private bool ValidateAlerts()
		{
			if (this.enableEmailAlert.Checked)
			{
				if (!this.ValidateSmtp())
				{
					return false;
				}
			}

			if (this.enableSoundAlert.Checked)
			{
				if (!this.ValidateSound())
				{
					return false;
				}
			}

			if (this.enableLaunchAlert.Checked)
			{
				if (!this.ValidateCommand())
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Only tests that the server, port, recipient and sender fields are non-blank; the port's
		/// numeric range is enforced by smtpPort_Validating and the editor's mask. When e-mail is
		/// off, it clears every e-mail marker, including the username and password markers.
		/// </summary>
		private void CheckEmailSettings()
		{
			if (this.enableEmailAlert.Checked)
			{
				if (String.IsNullOrEmpty(this.smtpServer.Text.Trim()))
				{
					this.smtpServer.ErrorText = "The hostname or IP address of the SMTP server is required.";
				}
				else
				{
					this.smtpServer.ErrorText = String.Empty;
				}

				if (String.IsNullOrEmpty(this.smtpPort.Text.Trim()))
				{
					this.smtpPort.ErrorText = "A valid SMTP port number is required.";
				}
				else
				{
					this.smtpPort.ErrorText = String.Empty;
				}

				if (String.IsNullOrEmpty(this.emailTo.Text.Trim()))
				{
					this.emailTo.ErrorText = "At least one e-mail address is required.";
				}
				else
				{
					this.emailTo.ErrorText = String.Empty;
				}

				if (String.IsNullOrEmpty(this.emailFrom.Text.Trim()))
				{
					this.emailFrom.ErrorText = "An e-mail address is required.";
				}
				else
				{
					this.emailFrom.ErrorText = String.Empty;
				}

				this.CheckSmtpAuthSettings();
			}
			else
			{
				this.smtpServer.ErrorText = string.Empty;
				this.smtpPort.ErrorText = string.Empty;
				this.emailTo.ErrorText = string.Empty;
				this.emailFrom.ErrorText = string.Empty;
				this.username.ErrorText = string.Empty;
				this.password.ErrorText = string.Empty;
			}
		}

		/// <summary>
		/// Marks a blank username or password only when authentication is required; otherwise it
		/// clears both markers so stale errors do not block ValidateSmtpAuth.
		/// </summary>
		private void CheckSmtpAuthSettings()
		{
			if (this.smtpAuth.Checked)
			{
				if (String.IsNullOrEmpty(this.username.Text.Trim()))
				{
					this.username.ErrorText = "A username is required.";
				}
				else
				{
					this.username.ErrorText = String.Empty;
				}

				if (String.IsNullOrEmpty(this.password.Text.Trim()))
				{
					this.password.ErrorText = "A password is required.";
				}
				else
				{
					this.password.ErrorText = String.Empty;
				}

			}
			else
			{
				this.username.ErrorText = string.Empty;
				this.password.ErrorText = string.Empty;
			}
		}

		private void TrimFields()
		{
			this.emailTo.Text = this.emailTo.Text.Trim();

			if (this.emailTo.Text.EndsWith(","))
			{
				this.emailTo.Text = this.emailTo.Text.Substring(0, this.emailTo.Text.Length - 1);
			}

			this.emailFrom.Text = this.emailFrom.Text.Trim();
			this.smtpServer.Text = this.smtpServer.Text.Trim();
			this.smtpPort.Text = this.smtpPort.Text.Trim();
			this.username.Text = this.username.Text.Trim();
			this.password.Text = this.password.Text.Trim();
		}

		/// <summary>
		/// Closes with Cancel, leaving the settings object and Properties.Settings.Default
		/// untouched.
		/// </summary>
		private void Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Every toggle overwrites the port with the usual default, 465 with SSL/TLS and 25
		/// without, discarding any custom port the user had typed.
		/// </summary>
		private void useSsl_CheckedChanged(object sender, EventArgs e)
		{
			if (this.useSsl.Checked)
			{
				this.smtpPort.Text = "465";
			}
			else
			{
				this.smtpPort.Text = "25";
			}
		}

		private void enableTimeout_CheckedChanged(object sender, EventArgs e)
		{
			this.timeout.Enabled = this.enableTimeout.Checked;
		}

		/// <summary>
		/// Keeps the user on the e-mail tab while enabled e-mail settings fail; with e-mail off,
		/// ValidateSmtp passes, so the tab never blocks.
		/// </summary>
		private void emailTab_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ValidateSmtp())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A chosen file replaces the text and is checked at once, so the marker reflects the new
		/// path.
		/// </summary>
		private void browseSoundButton_Click(object sender, EventArgs e)
		{
			DialogResult result = openSoundDialog.ShowDialog(this);

			if (result == DialogResult.OK)
			{
				this.soundFile.Text = openSoundDialog.FileName;
				this.CheckSoundFile();
			}
		}

		/// <summary>
		/// Trims the path, then, only while sound alerts are on, requires it to be non-empty and to
		/// name an existing file.
		/// </summary>
		private void CheckSoundFile()
		{
			this.soundFile.Text = this.soundFile.Text.Trim();

			if (this.enableSoundAlert.Checked)
			{
				if (String.IsNullOrEmpty(this.soundFile.Text))
				{
					this.soundFile.ErrorText = "A WAV file is required.";
				}
				else
				{
					if (File.Exists(this.soundFile.Text))
					{
						this.soundFile.ErrorText = String.Empty;
					}
					else
					{
						this.soundFile.ErrorText = "The WAV file does not exist.";
					}
				}
			}
			else
			{
				this.soundFile.ErrorText = String.Empty;
			}
		}

		private void soundTab_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ValidateSound())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Enables the sound controls with the box. Turning it on validates the current path at
		/// once, and turning it off clears the marker.
		/// </summary>
		private void play_CheckedChanged(object sender, EventArgs e)
		{
			this.soundFile.Enabled = this.enableSoundAlert.Checked;
			this.browseSoundButton.Enabled = this.enableSoundAlert.Checked;
			this.playSoundButton.Enabled = this.enableSoundAlert.Checked;

			if (this.enableSoundAlert.Checked)
			{
				this.ValidateSound();
			}
			else
			{
				this.soundFile.ErrorText = string.Empty;
			}
		}

		/// <summary>
		/// Plays only a path that passes validation; load or playback errors of the three caught
		/// types are shown in a message box instead of being thrown.
		/// </summary>
		private void playSoundButton_Click(object sender, EventArgs e)
		{
			if (this.ValidateSound())
			{
				SoundPlayer player = new SoundPlayer(this.soundFile.Text);

				try
				{
					player.Play();
				}
				catch (InvalidOperationException ex)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Unable to play file. Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (TimeoutException ex)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Unable to play file. Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (FileNotFoundException ex)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Unable to play file. Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void soundFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ValidateSound())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The timeout editor needs both pop-ups and auto-close to be enabled, and
		/// enableTimeout_CheckedChanged keeps it in step when only the inner box changes.
		/// </summary>
		private void enablePopupAlert_CheckedChanged(object sender, EventArgs e)
		{
			this.enableTimeout.Enabled = this.enablePopupAlert.Checked;
			this.openApp.Enabled = this.enablePopupAlert.Checked;
			this.timeout.Enabled = (this.enablePopupAlert.Checked && this.enableTimeout.Checked);
		}

		/// <summary>
		/// Trims the command and, while launch alerts are on, requires it to be non-empty. Unlike
		/// the sound file, the path is not tested for existence.
		/// </summary>
		private void CheckCommand()
		{
			this.command.Text = this.command.Text.Trim();

			if (this.enableLaunchAlert.Checked)
			{
				if (String.IsNullOrEmpty(this.command.Text))
				{
					this.command.ErrorText = "A command must be specified.";
				}
				else
				{
					this.command.ErrorText = string.Empty;
				}
			}
			else
			{
				this.command.ErrorText = string.Empty;
			}
		}

		private bool ValidateCommand()
		{
			this.CheckCommand();

			if (String.IsNullOrEmpty(this.command.ErrorText))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Enables the launch controls with the box; turning it on validates the command at once,
		/// and turning it off clears its marker.
		/// </summary>
		private void runCommand_CheckedChanged(object sender, EventArgs e)
		{
			this.command.Enabled = this.enableLaunchAlert.Checked;
			this.options.Enabled = this.enableLaunchAlert.Checked;
			this.testCommandButton.Enabled = this.enableLaunchAlert.Checked;
			this.browseCommandButton.Enabled = this.enableLaunchAlert.Checked;
			this.useShell.Enabled = this.enableLaunchAlert.Checked;

			if (this.enableLaunchAlert.Checked)
			{
				this.ValidateCommand();
			}
			else
			{
				this.command.ErrorText = string.Empty;
			}
		}

		private void command_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ValidateCommand())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Substitutes fixed sample words for the placeholders, e.g. options "-h %HOSTNAME%
		/// %LOCATION%" become "-h Hostname Location". With the shell option, the program runs
		/// through cmd.exe /k, which leaves the console open, with the command quoted, e.g. /k
		/// "C:\tools\a.exe" -h Hostname. Disposing the Process object only releases the handle; it
		/// does not stop the started program.
		/// </summary>
		private void testCommandButton_Click(object sender, EventArgs e)
		{
			if (this.ValidateCommand())
			{
				string args = this.options.Text.Replace("%HOSTNAME%", "Hostname");
				args = args.Replace("%LOCATION%", "Location");
				args = args.Replace("%MONITORTYPE%", "MonitorType");
				args = args.Replace("%MONITORDETAILS%", "MonitorDetails");

				ProcessStartInfo info;

				if (this.useShell.Checked)
				{
					info = new ProcessStartInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\cmd.exe", "/k \"" + this.command.Text + "\" " + args);
				}
				else
				{
					info = new ProcessStartInfo(this.command.Text, args);
				}

				try
				{
					using (Process p = new Process())
					{
						p.StartInfo = info;
						p.Start();
					}
				}
				catch (InvalidOperationException ex)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Error running command:\n" + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (System.ComponentModel.Win32Exception ex)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Error running command:\n" + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void browseCommandButton_Click(object sender, EventArgs e)
		{
			DialogResult result = openCommandDialog.ShowDialog(this);

			if (result == DialogResult.OK)
			{
				this.command.Text = openCommandDialog.FileName;
				this.CheckCommand();
			}
		}

		private void launchTab_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ValidateCommand())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Tab indexes follow the order the tabs were added: e-mail, pop-up, sound, launch. Any
		/// other index leaves the current keyword in place.
		/// </summary>
		private void tabs_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			switch (this.tabs.SelectedTabPageIndex)
			{
				case 0:
					help.SetHelpKeyword(this, "EMail_Alerts.html");
					break;
				case 1:
					help.SetHelpKeyword(this, "Pop_Up_Alerts.html");
					break;
				case 2:
					help.SetHelpKeyword(this, "Sound_Alerts.html");
					break;
				case 3:
					help.SetHelpKeyword(this, "Launch_Application_Alert.html");
					break;
			}
		}

		/// <summary>
		/// Opens the e-mail customization dialog with the same help provider; its result is not
		/// used here, and the using block disposes it when it closes.
		/// </summary>
		private void customize_Click(object sender, EventArgs e)
		{
			using (CustomizeDialog dlg = new CustomizeDialog(this.help))
			{
				dlg.ShowDialog(this);
			}
		}
	}
}
