using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("22.0.0.0")]
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
