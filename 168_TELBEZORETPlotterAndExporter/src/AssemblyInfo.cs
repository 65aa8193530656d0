using System.Reflection;

[assembly: AssemblyVersion("22.0.0.0")]
