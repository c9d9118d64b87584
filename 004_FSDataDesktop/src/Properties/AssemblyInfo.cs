using System.Reflection;

// The About view reads the title, copyright and version of FSDataDesktop.exe.
[assembly: AssemblyTitle("FSDataDesktop")]
[assembly: AssemblyCopyright("Copyright © Garlavia")]
[assembly: AssemblyVersion("1.0.0.0")]
