using System.Runtime.CompilerServices;

// The tests run PARTSTAG's work behind its version and licence checks.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
