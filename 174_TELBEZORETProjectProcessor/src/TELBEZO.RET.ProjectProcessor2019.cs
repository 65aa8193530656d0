using System.Reflection;

[assembly: AssemblyDelaySign (false)]
[assembly: AssemblyKeyName ("")]
[assembly: AssemblyTitle ("TELBEZO.RET.ProjectProcessor2019")]
[assembly: AssemblyVersion ("22.0.0.0")]
