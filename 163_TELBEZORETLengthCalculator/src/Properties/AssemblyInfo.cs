using System.Runtime.CompilerServices;

// Common is internal; the tree's test project checks its licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
