using System.Drawing;
using System.Resources;

namespace SimpleServerMonitor.Client.Properties
{
    /// <summary>
    /// The client's resources.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("SimpleServerMonitor.Client.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap symbol_small
        {
            get { return (Bitmap)resourceManager.GetObject("symbol_small"); }
        }
    }
}
