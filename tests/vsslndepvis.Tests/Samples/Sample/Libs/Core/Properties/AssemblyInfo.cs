using System.Reflection;

[assembly: AssemblyTitle("Sample.Core")]
[assembly: AssemblyVersion("1.2.0.0")]
