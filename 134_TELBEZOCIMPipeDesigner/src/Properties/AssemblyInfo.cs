using System.Runtime.CompilerServices;

// The tests run PipeDes's work behind its licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
