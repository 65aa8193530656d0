using System.Runtime.CompilerServices;

// The tests run SDSW's work behind its licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
