using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("EasyMonitor.Tests")]
