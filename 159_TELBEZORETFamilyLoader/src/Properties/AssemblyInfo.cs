using System.Runtime.CompilerServices;

// The tests reach the work behind the licence and key checks through the assembly's internals.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
