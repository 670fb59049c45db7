using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SimpleServerMonitor.Client.Dialogs;
using SimpleServerMonitor.Client.Dialogs.Monitors;
using SimpleServerMonitor.Client.Reporters;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;
using Settings = SimpleServerMonitor.Client.Properties.Settings;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// The main window: the servers and their monitors, a chart for each monitor, the event log,
    /// and the menus that edit them through the service.
    /// </summary>
    internal sealed class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region Fields

        private const string FileFilter = "Simple Server Monitor files|*.ssmn|All files|*.*";

        private readonly HelpProvider help = new HelpProvider();
        private readonly TreeView tree = new TreeView();
        private readonly FlowLayoutPanel charts = new FlowLayoutPanel();
        private readonly MonitorLog log = new MonitorLog();
        private readonly List<IReporter> alerts = new List<IReporter>();
        private ToolStripMenuItem startItem;
        private ToolStripMenuItem stopItem;

        #endregion

        #region Constructors

        public MainForm()
        {
            Text = "Simple Server Monitor";
            ClientSize = new System.Drawing.Size(900, 620);

            var lower = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            charts.Dock = DockStyle.Fill;
            charts.AutoScroll = true;
            log.Dock = DockStyle.Fill;
            lower.Panel1.Controls.Add(charts);
            lower.Panel2.Controls.Add(log);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;
            tree.NodeMouseDoubleClick += (s, e) => Edit();
            split.Panel1.Controls.Add(tree);
            split.Panel2.Controls.Add(lower);
            Controls.Add(split);
            Controls.Add(CreateMenu());
            split.SplitterDistance = 220;
            lower.SplitterDistance = 360;

            help.SetShowHelp(this, true);
            help.SetHelpNavigator(this, HelpNavigator.Topic);
            help.SetHelpKeyword(this, "Main_Window.html");

            Program.eventMonitor.Activate += log.Report;
            Program.eventMonitor.Deactivate += log.Report;
            Program.eventMonitor.Success += log.Report;
            Program.eventMonitor.Failure += log.Report;
            Program.eventMonitor.Recovery += log.Report;
            Program.eventMonitor.Reset += log.Report;
            Program.eventMonitor.Failure += Alert;
            Program.eventMonitor.Recovery += Alert;

            CreateAlerts();
            Reload();
        }

        private MenuStrip CreateMenu()
        {
            var menu = new MenuStrip();
            menu.Items.Add(DropDown("&File",
                Item("&New", (s, e) => { Program.manager.ClearServers(); Reload(); }),
                Item("&Open...", (s, e) => Open()),
                Item("&Save", (s, e) => Program.manager.Save()),
                Item("Save &As...", (s, e) => SaveAs()),
                new ToolStripSeparator(),
                Item("E&xit", (s, e) => Close())));
            menu.Items.Add(DropDown("&Server",
                Item("&Add Server...", (s, e) => AddServer()),
                Item("&Edit Server...", (s, e) => EditServer()),
                Item("&Remove Server", (s, e) => RemoveServer())));
            menu.Items.Add(DropDown("&Monitor",
                Item("Add &Ping Monitor...", (s, e) => AddMonitor(new PingSettings(15, 30000, 1, 64))),
                Item("Add &HTTP Monitor...", (s, e) => AddMonitor(new HttpSettings(15, 30000, 80, false, 1, HttpMethod.Head, string.Empty))),
                Item("Add &FTP Monitor...", (s, e) => AddMonitor(new FtpSettings(15, 30000, 21, false, 1, true, string.Empty, string.Empty, true))),
                Item("Add &SMTP Monitor...", (s, e) => AddMonitor(new SmtpSettings(15, 30000, 25, false, 1, false, string.Empty, string.Empty, false, string.Empty, string.Empty))),
                Item("Add &Custom Monitor...", (s, e) => AddMonitor(new CustomSettings(15, 30000, 3690, false, 1, "Custom"))),
                new ToolStripSeparator(),
                Item("&Edit Monitor...", (s, e) => EditMonitor()),
                Item("&Remove Monitor", (s, e) => RemoveMonitor()),
                new ToolStripSeparator(),
                Item("E&nable", (s, e) => SetEnabled(true)),
                Item("&Disable", (s, e) => SetEnabled(false)),
                Item("Re&set", (s, e) => { IMonitor m = SelectedMonitor; if (m != null) m.Reset(); })));
            menu.Items.Add(DropDown("Se&ttings",
                Item("&Alert Settings...", (s, e) => AlertSettings()),
                Item("&Log Settings...", (s, e) => new LogSettingsDialog(Program.settings, help).ShowDialog(this))));
            startItem = Item("&Start Monitoring", (s, e) => { Program.manager.StartMonitoring(); UpdateMonitoring(); });
            stopItem = Item("S&top Monitoring", (s, e) => { Program.manager.StopMonitoring(); UpdateMonitoring(); });
            menu.Items.Add(DropDown("M&onitoring", startItem, stopItem));
            MainMenuStrip = menu;
            return menu;
        }

        private static ToolStripMenuItem DropDown(string text, params ToolStripItem[] items)
        {
            var menu = new ToolStripMenuItem(text);
            menu.DropDownItems.AddRange(items);
            return menu;
        }

        private static ToolStripMenuItem Item(string text, EventHandler click)
        {
            return new ToolStripMenuItem(text, null, click);
        }

        #endregion

        #region Properties

        /// <summary>Gets the selected server, or the server of the selected monitor.</summary>
        private IServer SelectedServer
        {
            get
            {
                TreeNode node = tree.SelectedNode;
                if (node != null && node.Parent != null) node = node.Parent;
                return node == null ? null : (IServer)node.Tag;
            }
        }

        private IMonitor SelectedMonitor
        {
            get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as IMonitor; }
        }

        #endregion

        #region Methods

        /// <summary>Shows the servers and monitors of the service again.</summary>
        private void Reload()
        {
            while (charts.Controls.Count > 0)
            {
                charts.Controls[0].Dispose();
            }
            tree.Nodes.Clear();
            foreach (IServer server in Program.manager.GetServerList())
            {
                TreeNode serverNode = tree.Nodes.Add(string.IsNullOrEmpty(server.FriendlyName) ? server.Hostname : server.FriendlyName);
                serverNode.Tag = server;
                foreach (IMonitor monitor in server.Monitors)
                {
                    serverNode.Nodes.Add(new TreeNode(monitor.DisplayText) { Tag = monitor });
                    var chart = new SmallMonitorChart(monitor, new LargeMonitorChart(monitor));
                    chart.SetActiveColor(monitor.Enabled && server.Enabled);
                    charts.Controls.Add(chart);
                }
            }
            tree.ExpandAll();
            UpdateMonitoring();
        }

        private void UpdateMonitoring()
        {
            bool monitoring = Program.manager.IsMonitoring();
            startItem.Enabled = !monitoring && Program.license.Status != LicenseStatus.Expired;
            stopItem.Enabled = monitoring;
        }

        private void Open()
        {
            using (var dialog = new OpenFileDialog { Filter = FileFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Program.manager.LoadServers(dialog.FileName);
                    Reload();
                }
            }
        }

        private void SaveAs()
        {
            using (var dialog = new SaveFileDialog { Filter = FileFilter, DefaultExt = "ssmn" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Program.manager.Save(dialog.FileName);
                }
            }
        }

        private void AddServer()
        {
            var settings = new ServerSettings(string.Empty, string.Empty, string.Empty, string.Empty, false, string.Empty);
            using (var dialog = new ServerDialog(settings, true, true, help))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                IServer server = Program.manager.CreateServer(settings, dialog.ServerEnabled);
                if (dialog.CreatePing)
                {
                    Program.manager.CreateMonitor(server.Id, new PingSettings(15, 30000, 1, 64), true);
                }
            }
            Reload();
        }

        private void EditServer()
        {
            IServer server = SelectedServer;
            if (server == null) return;
            var settings = new ServerSettings(server.Hostname, server.Location, server.Notes, server.FriendlyName, server.OverrideEmail, server.EmailTo);
            using (var dialog = new ServerDialog(settings, server.Enabled, false, help))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                server.Hostname = settings.Hostname;
                server.Location = settings.Location;
                server.Notes = settings.Notes;
                server.FriendlyName = settings.FriendlyName;
                server.OverrideEmail = settings.OverrideEmail;
                server.EmailTo = settings.EmailTo;
                server.Enabled = dialog.ServerEnabled;
            }
            Reload();
        }

        private void RemoveServer()
        {
            IServer server = SelectedServer;
            if (server == null) return;
            Program.manager.RemoveServer(server.Id);
            Reload();
        }

        /// <summary>Gets the dialog of a monitor's settings, or null for a type that has none.</summary>
        private MonitorDialog CreateDialog(IServer server, MonitorSettings settings, bool enabled)
        {
            if (settings is PingSettings) return new PingDialog(server, (PingSettings)settings, enabled, help);
            if (settings is HttpSettings) return new HttpDialog(server, (HttpSettings)settings, enabled, help);
            if (settings is FtpSettings) return new FtpDialog(server, (FtpSettings)settings, enabled, help);
            if (settings is SmtpSettings) return new SmtpDialog(server, (SmtpSettings)settings, enabled, help);
            if (settings is CustomSettings) return new CustomDialog(server, (CustomSettings)settings, enabled, help);
            return null;
        }

        private void AddMonitor(MonitorSettings settings)
        {
            IServer server = SelectedServer;
            if (server == null) return;
            using (MonitorDialog dialog = CreateDialog(server, settings, true))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                Program.manager.CreateMonitor(server.Id, settings, dialog.MonitorEnabled);
            }
            Reload();
        }

        private void EditMonitor()
        {
            IMonitor monitor = SelectedMonitor;
            if (monitor == null) return;
            MonitorSettings settings = monitor.Settings;
            using (MonitorDialog dialog = CreateDialog(monitor.ServerMonitored, settings, monitor.Enabled))
            {
                if (dialog == null || dialog.ShowDialog(this) != DialogResult.OK) return;
                Program.manager.UpdateMonitor(monitor.ServerMonitored.Id, monitor.Id, settings);
                monitor.Enabled = dialog.MonitorEnabled;
            }
            Reload();
        }

        private void Edit()
        {
            if (SelectedMonitor != null) EditMonitor();
            else EditServer();
        }

        private void RemoveMonitor()
        {
            IMonitor monitor = SelectedMonitor;
            if (monitor == null) return;
            Program.manager.RemoveMonitor(monitor.ServerMonitored.Id, monitor.Id);
            Reload();
        }

        private void SetEnabled(bool enabled)
        {
            IMonitor monitor = SelectedMonitor;
            if (monitor != null) monitor.Enabled = enabled;
        }

        private void AlertSettings()
        {
            using (var dialog = new AlertSettingsDialog(Program.settings, help))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
            }
            Settings.Default.Save();
            CreateAlerts();
        }

        /// <summary>Makes the pop-up, sound and launch alerts that the user's settings enable.</summary>
        private void CreateAlerts()
        {
            lock (alerts)
            {
                alerts.ForEach(a => a.Dispose());
                alerts.Clear();
                Settings settings = Settings.Default;
                if (settings.PopUp_Enabled) alerts.Add(new PopUpReporter(this, settings.PopUp_AutoClose, settings.PopUp_Timeout, settings.PopUp_OpenApp));
                if (settings.Sound_Enabled) alerts.Add(new SoundReporter(settings.Sound_File));
                if (settings.Launch_Enabled) alerts.Add(new LaunchReporter(settings.Launch_Command, settings.Launch_Options, settings.Launch_UseShell));
            }
        }

        /// <summary>Hands a failure or recovery to the alerts.</summary>
        private void Alert(MonitorEventArgs e)
        {
            lock (alerts)
            {
                alerts.ForEach(a => a.Report(e));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Program.eventMonitor.Stop();
            lock (alerts)
            {
                alerts.ForEach(a => a.Dispose());
                alerts.Clear();
            }
            base.OnFormClosed(e);
        }

        #endregion
    }
}
