using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SimpleServerMonitor.Tests")]
