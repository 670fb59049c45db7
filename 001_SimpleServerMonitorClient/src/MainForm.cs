using System.Windows.Forms;

namespace SimpleServerMonitor.Client
{
    internal sealed class MainForm : DevExpress.XtraEditors.XtraForm
    {
    }
}
