using System.Windows.Forms;

namespace SimpleServerMonitor.Client
{
    /// <summary>
    /// The window of a monitor's large chart; closing it only hides it, to be shown again.
    /// </summary>
    internal sealed class ChartForm : DevExpress.XtraEditors.XtraForm
    {
        public ChartForm(LargeMonitorChart chart)
        {
            chart.Dock = DockStyle.Fill;
            Controls.Add(chart);
            ClientSize = new System.Drawing.Size(600, 300);
            Text = "Response Times";
            ShowInTaskbar = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
