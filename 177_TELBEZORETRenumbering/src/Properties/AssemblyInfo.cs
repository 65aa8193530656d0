using System.Runtime.CompilerServices;

// The numbering functions are internal; the tree's test project checks their rules.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
