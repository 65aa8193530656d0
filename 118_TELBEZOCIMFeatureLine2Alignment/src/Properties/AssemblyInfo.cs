using System.Runtime.CompilerServices;

// The tests run FL2A's alignment and profile creation behind its licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
