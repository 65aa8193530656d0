using System.Runtime.CompilerServices;

// Common's context checks and view-type lookup are internal; the tree's test project checks their rules.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
