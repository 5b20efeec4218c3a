using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("EasyMonitor")]
[assembly: AssemblyProduct("EasyMonitor")]
[assembly: AssemblyCopyright("Copyright ©")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("EasyMonitor.Tests")]
