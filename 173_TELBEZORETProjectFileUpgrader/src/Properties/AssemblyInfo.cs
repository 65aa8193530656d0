using System.Runtime.CompilerServices;

// The upgrader's core is internal; the tree's test project checks its rules.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
