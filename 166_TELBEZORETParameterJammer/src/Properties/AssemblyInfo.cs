using System.Runtime.CompilerServices;

// The wizard's jobs are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
