using System.Reflection;

[assembly: AssemblyVersion("21.0.0.0")]
[assembly: AssemblyFileVersion("21.1.24.823")]
