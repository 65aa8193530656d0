using System.Runtime.CompilerServices;

// The helpers and their checks are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
