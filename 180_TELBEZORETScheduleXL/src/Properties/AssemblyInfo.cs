using System.Runtime.CompilerServices;

// The table rules are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
