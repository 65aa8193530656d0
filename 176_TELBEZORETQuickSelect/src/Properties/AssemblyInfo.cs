using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("TELBEZO.RET.QuickSelect")]
[assembly: AssemblyDescription("Selects elements by saved selection sets and filters.")]
[assembly: AssemblyVersion("1.0.0.0")]

// The search rules are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
