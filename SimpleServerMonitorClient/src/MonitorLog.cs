/*
 * Shows monitor results as rows in a read-only grid and also acts as a reporter. Report may be
 * called from any thread; it re-invokes itself on the UI thread and turns the event into a
 * LogEvent. It then hands that row to AddEvent, which appends it to the grid's binding source,
 * trims the oldest rows and scrolls to the newest. LogEvent is the row type, and its Failure flag
 * drives a designer format condition that paints failed rows red.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters ;

namespace SimpleServerMonitor.Client {
	internal sealed class MonitorLog : DevExpress.XtraEditors.XtraUserControl, IReporter, IDisposable {
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl logGrid;
		private GridView logView;
		private BindingSource logEvents;
		private DevExpress.XtraGrid.Columns.GridColumn colMessage;
		private DevExpress.XtraGrid.Columns.GridColumn colLogType;
		private DevExpress.XtraGrid.Columns.GridColumn colMonitorType;
		private DevExpress.XtraGrid.Columns.GridColumn colServer;
		private DevExpress.XtraGrid.Columns.GridColumn colQueryRan;
		private DevExpress.XtraGrid.Columns.GridColumn colFailure;

		// Synchronize updates to the log
		private object lockObject = new object();

		// Enable/Disable Reporter Functionality
		private bool enabled = true;

		// Constructor
		public MonitorLog() {
			this.InitializeComponent ();
		}

		// Add new log event
		public void AddEvent(LogEvent logEvent) {
			// Grid repainting is suspended so that trimming and adding appear as one update. This
			// method does not marshal, so calls from other threads go through Report.
			this.logGrid.BeginUpdate();
			// Once 1000 rows are held, the 100 oldest are dropped before adding: at 1000 rows the
			// list falls to 900, and the new event makes 901.
			if(this.logEvents.Count >= 1000) {
				for(int i = 0;i < 100; i++) {
					this.logEvents.RemoveAt(0);
				}
			}
			this.logEvents.Add(logEvent);

			if(this.logView != null) {
				// Setting the top row to the last index scrolls the grid so the newest event is
				// visible.
				this.logView.TopRowIndex = logView.RowCount - 1;
			}
			this.logGrid.EndUpdate();
		}

		// Clears the log
		public void Clear() {
			// Marshals to the UI thread the same way Report does, because the binding source is
			// bound to the grid.
			if(InvokeRequired) {
				this.Invoke(new MethodInvoker(this.Clear));
			} else {
				this.logEvents.Clear();
			}
		}

		#region IReporter Members
		public void Report(MonitorEventArgs e) {
			if(e == null) {
				throw new ArgumentNullException("e");
			}

			if(this.InvokeRequired) {
				// A log disposed meanwhile takes no more events.
				try {
					// Invoke blocks until the UI thread has run Report with the same event; an
					// InvalidOperationException raised while the control is not being disposed
					// still propagates.
					this.Invoke(new MonitorEventHandler(this.Report), new object[] {e});
				} catch(InvalidOperationException) when(this.IsDisposed || this.Disposing) {
				}
				return;
			}

			// Events are silently dropped while ReporterEnabled is false or before the grid and
			// its view exist.
			if(enabled && logGrid != null && logView != null) {
				lock(lockObject) {
					// The friendly name labels the row when it is set; otherwise the hostname is
					// shown.
					AddEvent(new LogEvent(e.MessageType, 
						string.IsNullOrEmpty(e.FriendlyName) ? e.Hostname : e.FriendlyName,
						e.Service, e.Message));
				}
			}
		}

		public bool ReporterEnabled {
			get {return this.enabled ;}
			set {this.enabled = value ;}
		}
		#endregion

		#region IDisposable Members
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			this.colFailure = new DevExpress.XtraGrid.Columns.GridColumn();
			this.logGrid = new DevExpress.XtraGrid.GridControl();
			this.logEvents = new System.Windows.Forms.BindingSource(this.components);
			this.logView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colLogType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colServer = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMonitorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQueryRan = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logView)).BeginInit();
			this.SuspendLayout();
			// 
			// colFailure
			// 
			this.colFailure.Caption = "Failure";
			this.colFailure.FieldName = "Failure";
			this.colFailure.Name = "colFailure";
			this.colFailure.OptionsColumn.ReadOnly = true;
			// 
			// logGrid
			// 
			this.logGrid.DataSource = this.logEvents;
			this.logGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.logGrid.EmbeddedNavigator.Name = "";
			this.logGrid.Location = new System.Drawing.Point(0, 0);
			this.logGrid.MainView = this.logView;
			this.logGrid.Name = "logGrid";
			this.logGrid.Size = new System.Drawing.Size(754, 254);
			this.logGrid.TabIndex = 0;
			this.logGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																								   this.logView});
			// 
			// logEvents
			// 
			this.logEvents.DataSource = typeof(SimpleServerMonitor.Client.LogEvent);
			// 
			// logView
			// 
			this.logView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																						   this.colLogType,
																						   this.colServer,
																						   this.colMonitorType,
																						   this.colQueryRan,
																						   this.colMessage,
																						   this.colFailure});
			styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.Red;
			styleFormatCondition1.Appearance.Options.UseBackColor = true;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Column = this.colFailure;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			this.logView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
																									  styleFormatCondition1});
			this.logView.GridControl = this.logGrid;
			this.logView.Name = "logView";
			this.logView.OptionsBehavior.Editable = false;
			this.logView.OptionsCustomization.AllowColumnMoving = false;
			this.logView.OptionsCustomization.AllowFilter = false;
			this.logView.OptionsCustomization.AllowGroup = false;
			this.logView.OptionsMenu.EnableColumnMenu = false;
			this.logView.OptionsMenu.EnableFooterMenu = false;
			this.logView.OptionsMenu.EnableGroupPanelMenu = false;
			this.logView.OptionsView.ShowGroupPanel = false;
			this.logView.OptionsView.ShowIndicator = false;
			// 
			// colLogType
			// 
			this.colLogType.Caption = "Status";
			this.colLogType.FieldName = "LogType";
			this.colLogType.Name = "colLogType";
			this.colLogType.OptionsColumn.ReadOnly = true;
			this.colLogType.Visible = true;
			this.colLogType.VisibleIndex = 0;
			this.colLogType.Width = 66;
			// 
			// colServer
			// 
			this.colServer.Caption = "Server";
			this.colServer.FieldName = "Server";
			this.colServer.Name = "colServer";
			this.colServer.OptionsColumn.ReadOnly = true;
			this.colServer.Visible = true;
			this.colServer.VisibleIndex = 1;
			this.colServer.Width = 89;
			// 
			// colMonitorType
			// 
			this.colMonitorType.Caption = "Type";
			this.colMonitorType.FieldName = "MonitorType";
			this.colMonitorType.Name = "colMonitorType";
			this.colMonitorType.OptionsColumn.ReadOnly = true;
			this.colMonitorType.Visible = true;
			this.colMonitorType.VisibleIndex = 2;
			this.colMonitorType.Width = 59;
			// 
			// colQueryRan
			// 
			this.colQueryRan.Caption = "Time";
			this.colQueryRan.DisplayFormat.FormatString = "g";
			this.colQueryRan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colQueryRan.FieldName = "QueryRan";
			this.colQueryRan.Name = "colQueryRan";
			this.colQueryRan.OptionsColumn.ReadOnly = true;
			this.colQueryRan.Visible = true;
			this.colQueryRan.VisibleIndex = 3;
			this.colQueryRan.Width = 120;
			// 
			// colMessage
			// 
			this.colMessage.Caption = "Message";
			this.colMessage.FieldName = "Message";
			this.colMessage.Name = "colMessage";
			this.colMessage.OptionsColumn.ReadOnly = true;
			this.colMessage.Visible = true;
			this.colMessage.VisibleIndex = 4;
			this.colMessage.Width = 416;
			// 
			// MonitorLog
			// 
			this.Controls.Add(this.logGrid);
			this.Name = "MonitorLog";
			this.Size = new System.Drawing.Size(754, 254);
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}

	/// <summary>
	/// Read-only row bound to the grid columns by property name; QueryRan holds the local time at
	/// which the row was constructed.
	/// </summary>
	internal sealed class LogEvent {
		#region Members
		private string logType;
		private string monitorType;
		private DateTime executed;
		private string message;
		private string server;
		private bool failure;
		#endregion

		#region Properties
		public bool Failure {get {return failure;}}
		public string LogType {get {return logType;}}
		public string MonitorType {get {return monitorType;}}
		public string Message {get {return message;}}
		public DateTime QueryRan {get {return executed;}}
		public string Server {get {return server;}}
		#endregion

		#region Constructors
		public LogEvent(MonitorMessageType type, string server, string monitor, string message) {
			this.failure = type == MonitorMessageType.Failure;
			// The "F" format gives the enum member's name, such as Failure, for the Status column.
			this.logType = type.ToString("F");
			this.monitorType = monitor;
			this.server = server;
			this.executed = DateTime.Now;
			this.message = message;
			// Success and Recovery messages get the suffix "ms." appended; other types keep the
			// message as given.
			if (type == MonitorMessageType.Success || type == MonitorMessageType.Recovery) {
				this.message += "ms.";
			}
		}
		#endregion
	}
}
