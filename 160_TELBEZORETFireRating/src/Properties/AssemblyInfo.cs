using System.Runtime.CompilerServices;

// The fire-rating jobs are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
